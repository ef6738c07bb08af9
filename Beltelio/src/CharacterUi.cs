/*
 * Finds the hp bar and name label among its children, inactive ones included, and gives each the
 * character. Character.StartLevel calls Set right after instantiating it.
 */
using UnityEngine;

public class CharacterUi : MonoBehaviour
{
    [System.NonSerialized]
    public CharacterUiHp hp;
    [System.NonSerialized]
    public CharacterUiCharacterName characterName;

    public void Set(Data data, Character character)
    {
        hp = GetComponentInChildren<CharacterUiHp>(true);
        characterName = GetComponentInChildren<CharacterUiCharacterName>(true);
        hp.Set(data, character);
        characterName.Set(character);
    }
}

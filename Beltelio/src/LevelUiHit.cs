using Beltelio.HyperCasual;
using UnityEngine;

/// <summary>
/// Hit popup launcher; does nothing while no level is playing.
/// </summary>
public class LevelUiHit : MonoBehaviour
{
    [SerializeField]
    private LevelUiHitItem _item;

    public void StartLevel(Data data){}

    public void Play(Data data, AttackData attack){
        if(data.IsPlaying()){
            // Each hit gets its own popup, copied from the item kept under this object.
            var item = Instantiate(_item, transform);
            item.gameObject.SetActive(true);
            item.Play(data, attack);
        }
    }
}

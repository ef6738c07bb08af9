/*
 * Plays a looping preview of a reward skill into a RenderTexture. Initialize points the camera at
 * a screen-sized texture and gathers the SkillTrigger children once. CoOpen replaces the demo
 * player with a fresh copy of the level's player, picks the trigger named by the skill row and
 * chains four CoPlaySkill rounds through a ManualCoroutine that Update steps each frame; the
 * fourth round's callback runs CoOpen again, so the cycle repeats. A round spawns two enemies with
 * sweeping cursors, plays the skill, lets the enemies go limp and clears worldRoot except the
 * player.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UiSkillPreview : MonoBehaviour
{
    [SerializeField] private new Camera camera; 
    [System.NonSerialized] public RenderTexture renderTexture;
    [SerializeField] private RectTransform uiRoot;
    [SerializeField] private Image cursorUpImage;
    [SerializeField] private Image cursorDownImage;
    [SerializeField] private Transform worldRoot;
    private ManualCoroutine coroutine = new ManualCoroutine();
    private Player player;
    private Enemy enemyPrefab;
    private SkillTrigger[] skillTriggers;
    private SkillTrigger skillTrigger;
    public void Initialize(Data data)
    {
        
        // Sized from the screen at Initialize time with a 16-bit depth buffer; the camera then
        // draws into it instead of to the screen.
        renderTexture = new RenderTexture(Screen.width, Screen.height, 16, RenderTextureFormat.ARGB32);
        camera.targetTexture = renderTexture;
        // The demo's own skills, found before any round puts copies under the world root.
        skillTriggers = GetComponentsInChildren<SkillTrigger>(true);
    }
    public IEnumerator CoOpen(Data data, SkillMaster skillMaster)
    {
        // Each repeat of CoOpen destroys the previous copy first, so only one demo player lives
        // under worldRoot.
        if (player != null)
        {
            Destroy(player.gameObject);
            player = null;
        }
        // The demo player is a copy of the level's player.
        player = Copy(data.level.player);
        player.transform.SetParent(worldRoot, false);
        player.SetTagRecursive("Player");
        // The demo's skill: the one the reward skill's row names.
        skillTrigger = System.Array.Find(skillTriggers, a => a.name == skillMaster.rewardEnemySkill);
        
        enemyPrefab = Resources.Load<Enemy>(ManualConfig.Path.AddressableEnemy + "prEnemy_normal_0");
        // Each callback queues the next round on the same ManualCoroutine; after the fourth round,
        // CoOpen itself is queued, which rebuilds the player and reloads the enemy prefab.
        coroutine.Run(CoPlaySkill(data, skillMaster, () =>
        {
            coroutine.Run(CoPlaySkill(data, skillMaster, () =>
            {
                coroutine.Run(CoPlaySkill(data, skillMaster, () =>
                {
                    coroutine.Run(CoPlaySkill(data, skillMaster, () =>
                    {
                        coroutine.Run(CoOpen(data, skillMaster));
                    }));
                }));
            }));
        }));
        yield return null;
    }
    private IEnumerator CoPlaySkill(Data data, SkillMaster skillMaster, System.Action onComplete)
    {
        // Each round starts with the player back at the skill's place.
        player.transform.localPosition = skillMaster.rewardPlayerOffset;
        {
            // Enemies are instantiated each round and destroyed at its end with the skill copy.
            Enemy enemy = Copy(enemyPrefab);
            enemy.transform.SetParent(worldRoot, false);
            enemy.Spawn(data);
            enemy.SetTagRecursive("Enemy");
            // The cursor sweeps run on Unity's own coroutines beside the round, not on the
            // ManualCoroutine.
            StartCoroutine(CoMoveCursorUp(enemy, skillMaster));
            IEnumerator CoMoveCursorUp(Enemy enemy, SkillMaster skillMaster)
            {
                yield return Ease.CoLerp(0.5f, (ratio) =>
                {
                    // Points are built in uiRoot-local space and converted with TransformPoint; on
                    // a 1080x1920 screen the up cursor enters at x -1080 and y 984, stops at x
                    // 520, then leaves to x 2160.
                    cursorUpImage.transform.position = uiRoot.TransformPoint(Vector3.Lerp(new Vector3(-Screen.width, Screen.height / 2 + 24), new Vector3(-20 + Screen.width / 2, 24 + Screen.height / 2), ratio));
                });
                yield return new WaitForSeconds(0.2f);
                yield return Ease.CoLerp(0.5f, (ratio) =>
                {
                    cursorUpImage.transform.position = uiRoot.TransformPoint(Vector3.Lerp(new Vector3(-20 + Screen.width / 2, 24 + Screen.height / 2), new Vector3(Screen.width * 2, 24 + Screen.height / 2), ratio));
                });
                yield return null;
            }
        }
        {
            Enemy enemy = Copy(enemyPrefab);
            
            enemy.transform.SetParent(worldRoot, false);
            enemy.Spawn(data);
            enemy.SetTagRecursive("Enemy");
            StartCoroutine(CoMoveCursorDown(enemy, skillMaster));
            IEnumerator CoMoveCursorDown(Enemy enemy, SkillMaster skillMaster)
            {
                yield return Ease.CoLerp(0.5f, (ratio) =>
                {
                    // Mirror of the up sweep: 24 below centre, entering from the right, stopping
                    // 20 right of centre and leaving to the left.
                    cursorDownImage.transform.position = uiRoot.TransformPoint(Vector3.Lerp(new Vector3(Screen.width * 2, -24 + Screen.height / 2), new Vector3(20 + Screen.width / 2, -24 + Screen.height / 2), ratio));
                });
                yield return new WaitForSeconds(0.2f);
                yield return Ease.CoLerp(0.5f, (ratio) =>
                {
                    cursorDownImage.transform.position = uiRoot.TransformPoint(Vector3.Lerp(new Vector3(20 + Screen.width / 2, -24 + Screen.height / 2), new Vector3(-Screen.width, -24 + Screen.height / 2), ratio));
                });
                yield return null;
            }
        }
        // Shared with the local coroutine below, which clears it once the enemies are down; the
        // loop further on waits for that.
        bool wait = true;
        // skillTrigger must have been found in CoOpen; a null trigger fails when its animationName
        // is read.
        StartCoroutine(CoPlayPlayerSkill(data, skillTrigger, skillMaster.rewardPlayerWaitTime));
        IEnumerator CoPlayPlayerSkill(Data data, SkillTrigger playerSkill, float delay)
        {
            yield return new WaitForSeconds(delay);
            // The player plays the skill: its motion and the joint drive of the skill's bone.
            player.GetComponent<Animator>().SetTrigger(playerSkill.animationName);
            StartCoroutine(player.CoPlaySkillPreview(data, playerSkill));
            SkillTrigger enemySkill = Instantiate(playerSkill);
            enemySkill.transform.SetParent(worldRoot, false);
            enemySkill.transform.position = player.transform.position;
            enemySkill.SetTagRecursive("Enemy");
            // The target is x 0 at the player's current height, with z 0.
            Vector3 to = new Vector3(0, player.transform.position.y);
            yield return Ease.CoLerp(0.4f, (ratio) =>
            {
                // Lerping from the current position with a rising ratio closes the gap faster than
                // linear and lands exactly on the target once ratio reaches 1.
                player.transform.position = Vector3.Lerp(player.transform.position, to, ratio);
                enemySkill.transform.position = Vector3.Lerp(enemySkill.transform.position, to, ratio);
            });
            yield return (new WaitForSeconds(skillMaster.rewardEnemyKillTime));
            // The skill has reached the enemies: they are beaten and go limp.
            foreach (Enemy enemy in worldRoot.GetComponentsInChildren<Enemy>())
            {
                enemy.killed = true;
                enemy.GetComponent<ActiveRagdoll>().SetRotationSpring(0f);
            }
            wait = false;
        }
        while (wait == true)
        {
            yield return null;
        }
        // The pause lets the limp enemies fall before they are removed.
        yield return (new WaitForSeconds(0.2f));
        // Destroy takes effect at the end of the frame, so children can be removed while iterating
        // worldRoot; this clears the enemies and the skill copy but keeps the player.
        foreach (Transform child in worldRoot)
        {
            if (child != player.transform)
            {
                Destroy(child.gameObject);
            }
        }
        onComplete?.Invoke();
    }
    /// <summary>
    /// A copy of one of the level's fighters without the hp bar and name the level gave it: the
    /// demo shows none, and a copied one is not set up.
    /// </summary>
    private T Copy<T>(T character) where T : Character
    {
        T copy = Instantiate(character);
        foreach (CharacterUi ui in copy.GetComponentsInChildren<CharacterUi>(true))
        {
            ui.gameObject.SetActive(false);
        }
        return copy;
    }
    private void Update()
    {
        // Steps the ManualCoroutine once per frame, so the rounds only advance while this
        // component updates.
        coroutine?.Update();
    }
}

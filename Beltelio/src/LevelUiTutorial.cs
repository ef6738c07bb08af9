using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[ExecuteAlways]
public class LevelUiTutorial : MonoBehaviour
{
    [Header("UI設定")]
    [SerializeField] private bool _pointerUp;
    [SerializeField] private bool _pointerDown;
    [Header("参照設定")]
    [SerializeField] private Transform _root;
    [SerializeField] private Text _text;
    [SerializeField] private AnimationCurve _textCurve;
    [SerializeField] private Image _pointerImage;
    [SerializeField] private Sprite _pointerUpSprite;
    [SerializeField] private Sprite _pointerDownSprite;

    private ManualCoroutine coroutine = new ManualCoroutine();

    /// <summary>
    /// レベル開始時の処理: a tutorial level asks for the hint of the player's first skill, which
    /// Set lays out on the next frame; any other level shows none.
    /// </summary>
    public void StartLevel(Data data)
    {
        coroutine.Stop();
        gameObject.SetActive(false);
        if (data.level.tutorial)
        {
            data.uiStyle.skillName = MasterData.skills[0].skillName;
            data.uiStyle.onModified = true;
        }
    }

    /// <summary>
    /// スキル発動時の処理: the first skill played ends the tutorial and the hint goes.
    /// </summary>
    public void EndTutorial(Data data)
    {
        data.level.tutorial = false;
        data.uiStyle.onModified = false;
        coroutine.Stop();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// データが変更した時の時の処理
    /// </summary>
    public void Set(Data data)
    {
        // Stops early on null data or when nothing is flagged as modified, so the hint is only
        // rebuilt once per change.
        if (data == null || data.uiStyle.onModified == false)
        {
            return;
        }
        gameObject.SetActive(true);
        // The running coroutine is stopped before replacing it so two layouts never advance in the
        // same Update.
        coroutine.Stop();
        coroutine = new ManualCoroutine(CoSet(data));
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    public IEnumerator CoSet(Data data)
    {
        {
            // The flag is cleared first so a Set call made while this runs starts a fresh layout
            // only after a new change.
            data.uiStyle.onModified = false;
            _pointerImage.sprite = _pointerUp ? _pointerUpSprite : _pointerDownSprite;
            // The hint is laid out on the running level's transform.
            Transform levelRoot = data.level.root.transform;
            Vector3 scale = levelRoot.lossyScale;
            if (data.uiStyle.showCaliper)
            {
                MeshRenderer meshRenderer = levelRoot.Find<MeshRenderer>("bar");
                float barSize = meshRenderer.bounds.size.magnitude;
                float distance = (data.uiStyle.pointer1 - data.uiStyle.pointer0).magnitude;
                // Rescales the hint so the bar spans the pointer distance: with a bar bounds
                // magnitude of 2 and pointers 4 apart, the scale doubles.
                scale = scale / barSize * distance;
            }
            _root.rotation = levelRoot.rotation;
            _root.position = levelRoot.position;
            _root.localScale = scale;
            string skillName = data.uiStyle.skillName;
            SkillMaster skill = MasterData.skills.Find(a => a.skillName == skillName);
            _text.text = skill != null ? skill.skillName : skillName;
            IEnumerator it = CoText();
            // Steps the text coroutine by hand, one MoveNext per frame, instead of handing it to
            // Unity.
            while (it.MoveNext())
            {
                yield return null;
            }
        }
        {
            yield break;
        }
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    private void Update()
    {
        // The tutorial coroutine only advances here, one step per frame, and ExecuteAlways makes
        // this run in edit mode too.
        coroutine.Next();
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    private IEnumerator CoText()
    {
        // The skill's name pops in along the curve over one second.
        for (float time = 0f; time < 1f; time += Time.deltaTime)
        {
            _text.transform.localScale = Vector3.one * _textCurve.Evaluate(time);
            yield return null;
        }
        _text.transform.localScale = Vector3.one * _textCurve.Evaluate(1f);
    }
}

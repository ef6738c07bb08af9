/*
 * Serves as the single entry point: on enable it builds one Data, stores the managers in it and
 * initialises each manager with it. It then starts a ManualCoroutine that Update steps once per
 * frame: wait a frame, route input to the level and start it, fade in the level UI, start the
 * level, then create the banner. The level gets its manual update, fixed update and late update
 * from this object's Unity callbacks, and input's late update runs after the level's.
 */
using System.Collections;
using UnityEngine;

public class MainManager : MonoBehaviour
{
    [Header("参照設定")]
    [SerializeField] private CameraManager _camera;
    [SerializeField] private InputManager _input;
    [SerializeField] private LevelManager _level;
    [SerializeField] private Beltelio.HyperCasual.SystemService _system;
    [SerializeField] private Beltelio.ScalabilityAdWrapper _adWrapper;
    [SerializeField] private ProjectileFactory _projectileFactory;
    [Header("デバッグ用")]
    [SerializeField] private DebugManager _debug;
    /// <summary>
    /// 外部から参照できるように
    /// </summary>
    public ProjectileFactory projectileFactory => _projectileFactory;

    /// <summary>
    /// インスタンス
    /// </summary>
    public static MainManager instance { get; private set; } = null;
    /// <summary>
    /// データの保存場所
    /// </summary>
    public Data data => _data;
    /// <summary>
    /// データの本体
    /// </summary>
    private Data _data = null;
    // 以下Unity
    /// <summary>
    /// 処理始まり
    /// </summary>
    private void OnEnable()
    {
        // Keeps the first instance. A later one still builds and uses its own Data, and
        // re-enabling rebuilds Data.
        instance = instance ?? this;
        Initialize();
    }

    /// <summary>
    /// Dataの生成
    /// </summary>
    private void Initialize()
    {
        _data = new Data();
        _data.Initialize();
        // References are stored in Data before the managers' Initialize calls, so those calls can
        // reach one another through data.game.
        _data.game.camera = _camera;
        _data.game.level = _level;
        _data.game.system = _system;
        _data.game.adWrapper = _adWrapper;
        _data.game.debug = _debug;
        // マネージャーの初期化
        _input.Initialize(_data);
        _level.Initialize(_data);
        _system.Initialize(_data);
        _adWrapper.Initialize();
        _camera.Initialize(_data);
        _projectileFactory.Initialize(_data);
        // その他の設定
        _debug.Initialize();
        {
            // uiStyle and rd are created only after every manager has been initialised.
            _data.uiStyle = new UiStyle(this);
        }
        {
            _data.rd = new RetryData();
        }
        // Creating the coroutine here, and OnEnable running before the first Update, means Update
        // never steps a null coroutine.
        _coroutine = new ManualCoroutine(CoInitialize());
    }

    /// <summary>
    /// Initialize
    /// </summary>
    private ManualCoroutine _coroutine = null;
    /// <summary>
    /// スタート時の処理
    /// </summary>
    private IEnumerator CoInitialize()
    {
        // Start work is pushed to a later frame, and the nested enumerators that follow are run
        // however ManualCoroutine handles them.
        yield return null;
        yield return CoStartGame();
        yield return CoStartLevel();
    }
    /// <summary>
    /// ゲーム起動時、最初に呼ばれる
    /// </summary>
    private IEnumerator CoStartGame()
    {
        // Input is routed to the level before ManualStart, so input that arrives after start
        // reaches it.
        _input.onInputReceived = _level.Input;
        // 要素追加
        _level.ManualStart(_data);
        yield break;
    }

    /// <summary>
    /// ゲーム起動時、最初に呼ばれる
    /// </summary>
    public IEnumerator CoStartLevel()
    {
        IEnumerator itFadeIn = _level.ui.CoFadeIn();
        // The fade-in is pumped one step per frame, its yielded values are dropped, and StartLevel
        // waits until it finishes.
        while (itFadeIn.MoveNext())
        {
            yield return null;
        }
        // 要素追加
        _level.StartLevel(_data);
        {
            // The banner is requested only after the level has started.
            IEnumerator it = _adWrapper.CreateBanner(KyeConst.AD_SPACING);
            while (it.MoveNext())
            {
                yield return null;
            }
        }
        yield break;
    }

    /// <summary>
    /// 毎フレームの処理
    /// </summary>
    private void Update()
    {
        // The start sequence advances before the level's per-frame update in the same frame.
        _coroutine.Next();
        _level.ManualUpdate(_data);
    }

    /// <summary>
    /// 毎フレームの処理
    /// </summary>
    private void FixedUpdate()
    {
        _level.ManualFixedUpdate(_data);
    }

    /// <summary>
    /// 毎フレームの処理
    /// </summary>
    private void LateUpdate()
    {
        _level.ManualLateUpdate(_data);
        // Input's late update runs after the level's late update each frame.
        _input.ManualLateUpdate();
    }
}

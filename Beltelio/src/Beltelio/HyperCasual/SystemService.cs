/*
 * Acts as the game's central service for saved settings, Firebase analytics, ads, A/B test values
 * and adaptive render quality. Initialize loads or creates a JSON save blob in PlayerPrefs,
 * applies any stored resolution, sets up the Firebase wrapper and forwards Unity logs to it. It
 * then starts the CoStart coroutine and runs ManualStart for A/B setup. The level hooks
 * (OnLevelStart, then OnLevelEnd or OnLevelFail) add up play time, may request a review once, and
 * nudge render scale from the level's average frame time. Update polls the ad service every frame
 * and raises the readiness events only when readiness changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering.Universal;
using Firebase.RemoteConfig;
using Unity.Advertisement.IosSupport;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

namespace Beltelio.HyperCasual
{
    /// <summary>
    /// SDKをまとめるクラス
    /// </summary>
    public class SystemService : MonoBehaviour, IVibrator
    {
        /// <summary>
        /// One A/B test: index picks the Remote Config keys "v"+index (group number) and
        /// prefix+index (value), and values lists option names whose position becomes each name's
        /// default in InitializeAbTest.
        /// </summary>
        public class AbTestEntry
        {
            public int index;
            public string prefix;
            public string[] values;

            /// <summary>
            /// The values are "False" then "True", so InitializeAbTest registers prefix+"False"
            /// with default 0 and prefix+"True" with default 1.
            /// </summary>
            public static AbTestEntry CreateBool(int index, string prefix)
            {
                return new AbTestEntry
                {
                    index = index,
                    prefix = prefix,
                    values = new[] { "False", "True" },
                };
            }
        }

        /// <summary>
        /// Stored as one JSON string through JsonUtility, so only public serializable fields
        /// survive; fields missing from older JSON come back as 0, false or null.
        /// </summary>
        [Serializable]
        private class SaveData
        {
            public double totalPlayTime;
            public bool vibrationEnabled;
            public bool soundEnabled;
            public bool testGroupAssigned;
            public bool reviewRequested;
            /// <summary>
            /// Grows in pairs: each GetTestGroup*Value call appends the resolved value, then the
            /// raw "v"+index string. Stays null until the first such call, or after ManualStart
            /// resets it.
            /// </summary>
            public List<string> testGroupValues;
            public float urpDpi;
            /// <summary>
            /// Sample count read by UpdateResolution: 2, 4 or 8 select that MSAA level, and 0
            /// leaves a single sample.
            /// </summary>
            public int msaa;
            public int interstitialCount;
            public int rewardedCount;
            public int bannerCount;
            /// <summary>
            /// Round-trip "o" format timestamp, written once on the first Initialize;
            /// OnApplicationPause ignores pause events until it is set.
            /// </summary>
            public string firstOpenTime;

            /// <summary>
            /// Example: stored urpDpi 1.0 and inspector default 1.5 gives urpDpi 1.5 and msaa 0, so
            /// Initialize never reapplies an MSAA choice made under the old default.
            /// </summary>
            public void Verify(float urpDpi)
            {
                // バージョンアップのたびに解像度の変数を削除していたが、いちいち削除する手間がかかるため、URPのDPIが更新されたらリセットする
                if (this.urpDpi != urpDpi)
                {
                    this.urpDpi = urpDpi;
                    msaa = 0;
                }
            }
        }

        /// <summary>
        /// Inspector thresholds used by UpdateResolution: low-resolution mode needs a dpi below
        /// defaultUrpDpi and vmin times renderScale above minVmin.
        /// </summary>
        [Serializable]
        private class ResolutionSettings
        {
            public float defaultUrpDpi; // 解像度の初期値URPのDPI
            public int minVmin; // 解像度を下げる最小vmin
        }

        /// <summary>
        /// Delay passed to ReviewService when the first level ends or fails.
        /// </summary>
        [SerializeField] private int reviewRequestTimeInSeconds;
        [SerializeField] private ResolutionSettings resolutionSettings;
        [SerializeField] private HiddenCommand hiddenCommand;
        [SerializeField] private SoundManager soundManager;
        [SerializeField] private Transform canvasTransform;
        [SerializeField] private DebugMenuBase debugMenuPrefab;
        [SerializeField] private AdService adService;

        /// <summary>
        /// Readiness seen on the previous Update; both start false, so the first frame with an ad
        /// ready raises its event with true.
        /// </summary>
        private bool lastFrameInterstitialAdReady;
        private bool lastFrameRewardedAdReady;

        private SaveData saveData;
        private FirebaseWrapper firebase;
        private FileWriter fileWriter;

        private DebugMenuBase debugMenu;
        private FpsView fpsView;

        /// <summary>
        /// Kept between 0.1 and 1 in steps of 0.1 by TryChangeResolution, and reset to 1 on every
        /// Initialize rather than saved.
        /// </summary>
        private float renderScale;

        /// <summary>
        /// Set by OnLevelStart; OnLevelEnd and OnLevelFail measure elapsed time and frame count
        /// from these.
        /// </summary>
        private DateTime levelStartTime;
        private DateTime suspendStartTime;
        private int levelStartFrame;

        /// <summary>
        /// True from a pause until the next handled resume; CoStart checks it, so a pause during
        /// startup still gets its ad resume.
        /// </summary>
        private bool inSuspend;
        /// <summary>
        /// Screen size and dpi captured once in Initialize and not refreshed afterwards.
        /// </summary>
        private int physicalWidth;
        private int physicalHeight;
        private float physicalDpi;

        /// <summary>
        /// Holds the whole SaveData JSON, and whether it exists at all is how Initialize detects
        /// the first launch.
        /// </summary>
        private const string playerPrefsSaveDataKey = "Beltelio.HyperCasual.SystemService.SaveData";

        public bool AdPlaying => adService.AdPlaying;
        public bool LastAdShown => adService.LastAdShown;
        public bool LastRewardedReceived => adService.LastRewardedReceived;
        /// <summary>
        /// Update compares these two values with the previous frame's to raise the state events.
        /// </summary>
        public bool InterstitialReady => adService.AdditionalInterstitialAvailable;
        public bool RewardedReady => adService.AdditionalRewardedAvailable;

        /// <summary>
        /// サウンドマネージャーを取得する
        /// </summary>
        public SoundManager SoundManager => soundManager;

        /// <summary>
        /// 端末の画面幅を取得する
        /// </summary>
        public int ScreenWidth => physicalWidth;

        /// <summary>
        /// 端末の画面高さを取得する
        /// </summary>
        public int ScreenHeight => physicalHeight;

        /// <summary>
        /// 端末のdpiを取得する
        /// </summary>
        public float ScreenDpi => physicalDpi;

        /// <summary>
        /// バイブ
        /// </summary>
        public IVibrator Vibrator => this;

        /// <summary>
        /// Firebaseラッパーを取得する
        /// </summary>
        public FirebaseWrapper Firebase => firebase;

        /// <summary>
        /// 総プレイ時間を取得する
        /// </summary>
        public double TotalPlayTime => saveData.totalPlayTime;

        /// <summary>
        /// 初期化 (MainManagerから呼ばれる)
        /// </summary>
        public void Initialize(Data data)
        {
            // No saved entry means this is the first launch.
            var firstAccess = !PlayerPrefs.HasKey(playerPrefsSaveDataKey);
            // A first launch gets a fresh SaveData with every field at 0, false or null; otherwise
            // the stored JSON is parsed.
            saveData = firstAccess ? new SaveData() : JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString(playerPrefsSaveDataKey));
            // Runs before the stored urpDpi and msaa are used below, so a changed default resets
            // them first.
            saveData.Verify(resolutionSettings.defaultUrpDpi);
            if (string.IsNullOrEmpty(saveData.firstOpenTime))
            {
                saveData.firstOpenTime = DateTime.Now.ToString("o");
            }
            // Writing at once creates the PlayerPrefs key, so the next launch is not treated as a
            // first launch even if nothing else is saved.
            Save();

            physicalWidth = Screen.width;
            physicalHeight = Screen.height;
            physicalDpi = Screen.dpi;
            // Each session starts at full render scale; TryChangeResolution lowers it later from
            // measured frame times.
            renderScale = 1f;
            if (!firstAccess)
            {
                // 保存されている解像度とMSAAを適用する (初回はCoStartで初期値を適用する)
                UpdateResolution(saveData.urpDpi, saveData.msaa);
            }

            // 保存されているサウンド設定を適用する
            soundManager.SetEnableSound(data.user.sound);

            firebase = new FirebaseWrapper();
            // In China, analytics, Crashlytics and performance monitoring are all turned off.
            InitializeFirebase(Utility.IsInChina());
            // From here on every Unity log message goes to Firebase through OnLogReceived, so it
            // has to come after firebase is created.
            Application.logMessageReceived += OnLogReceived;

            // StartCoroutine runs CoStart up to its first yield right away, so first-launch
            // defaults and adService.Initialize happen before ManualStart below.
            StartCoroutine(CoStart(firstAccess));
            // The callback hands the user data to OnTestGroupAssign; ManualStart runs it only if
            // no group has been assigned yet.
            ManualStart(data.user.abTests, () => data.user.OnTestGroupAssign(data));
        }

        /// <summary>
        /// 手動スタート
        /// </summary>
        public void ManualStart(IEnumerable<AbTestEntry> abTestEntries, Action onTestGroupAssign, bool resetTestGroup = false)
        {
            // Clearing the flag and the recorded values makes the assignment callback below fire
            // again.
            if (resetTestGroup)
            {
                saveData.testGroupAssigned = false;
                saveData.testGroupValues = null;
            }

            // Registers Remote Config defaults and rebuilds TestGroupIndices; a null list leaves
            // both as they were.
            InitializeAbTests(abTestEntries);

            // ToLower makes the check case-insensitive; the memory observer is added only on
            // devices whose name lacks "iphone", and another one is added on each call.
            if (!SystemInfo.deviceName.ToLower().Contains("iphone"))
            {
                gameObject.AddComponent<ApplicationMemoryObserver>();
            }
            
            adService.ConfigureOrientation();

            // The flag is set before the callback runs and is written to PlayerPrefs by the next
            // Save.
            if (saveData.testGroupAssigned == false)
            {
                saveData.testGroupAssigned = true;
                onTestGroupAssign();
            }
        }

        /// <summary>
        /// レベル開始時に呼び出す
        /// </summary>
        public void OnLevelStart(bool sendFirebaseEvent = true)
        {
            levelStartTime = DateTime.Now;
            levelStartFrame = Time.frameCount;

            if (sendFirebaseEvent)
            {
                firebase.OnLevelStart();
            }

            // The debug menu exists only after the hidden command has opened it; this refreshes
            // its view with the new start time and recent events.
            if (debugMenu != null)
            {
                var loadData = new DebugMenuBase.LoadData
                {
                    levelStartTime = levelStartTime,
                    testGroupIndices = firebase.TestGroupIndices,
                    recentEvents = firebase.RecentEvents,
                };

                debugMenu.HandleLoad(loadData);
            }
        }

        /// <summary>
        /// レベル終了時に呼び出す
        /// </summary>
        public void OnLevelEnd(bool sendFirebaseEvent = true)
        {
            // Checked before this level's time is added. Example: 0 before the first level and
            // 42.5 after it, so only the first recorded level can reach the review request.
            var isFirstPlay = saveData.totalPlayTime <= 0;
            saveData.totalPlayTime += (DateTime.Now - levelStartTime).TotalSeconds;
            Save();

            if (isFirstPlay)
            {
                // reviewRequested limits the request to one per install, and the second Save
                // stores that flag.
                if (saveData.reviewRequested == false)
                {
                    saveData.reviewRequested = true;
                    Save();
                    ReviewService.Instance.RequestReviewDeferred(reviewRequestTimeInSeconds);
                }
            }

            // Frames since OnLevelStart; this is 0 when the level ends in the same frame, and the
            // division is then skipped.
            var frames = Time.frameCount - levelStartFrame;
            // このレベルの平均フレーム時間で解像度を調整する
            if (frames > 0)
            {
                // Example: 30 s over 2400 frames gives 0.0125 s, which is below 1/60, so
                // renderScale rises by 0.1.
                TryChangeResolution((DateTime.Now - levelStartTime).TotalSeconds / frames);
            }

            if (sendFirebaseEvent)
            {
                var metrics = Firebase.OnLevelEndCore(Utility.GetMetrics(), (float) (DateTime.Now - levelStartTime).TotalSeconds, frames);
                // true marks a cleared level; the elapsed seconds from the metrics are truncated
                // to int by the cast.
                Firebase.OnLevelEndFirebaseEvent(true, (int)metrics["elapsedTimeInSeconds"], metrics["fps"]);
            }
        }

        /// <summary>
        /// レベル失敗時に呼び出す
        /// </summary>
        public void OnLevelFail(bool sendFirebaseEvent = true)
        {
            // Same accounting as OnLevelEnd, so a failed first level also adds play time and can
            // trigger the one-time review request.
            var isFirstPlay = saveData.totalPlayTime <= 0;
            saveData.totalPlayTime += (DateTime.Now - levelStartTime).TotalSeconds;
            Save();

            if (isFirstPlay)
            {
                if (saveData.reviewRequested == false)
                {
                    saveData.reviewRequested = true;
                    Save();
                    ReviewService.Instance.RequestReviewDeferred(reviewRequestTimeInSeconds);
                }
            }

            var frames = Time.frameCount - levelStartFrame;
            // このレベルの平均フレーム時間で解像度を調整する
            if (frames > 0)
            {
                // A failed level feeds its average frame time into resolution tuning just like a
                // cleared one.
                TryChangeResolution((DateTime.Now - levelStartTime).TotalSeconds / frames);
            }

            if (sendFirebaseEvent)
            {
                var metrics = Firebase.OnLevelEndCore(Utility.GetMetrics(), (float) (DateTime.Now - levelStartTime).TotalSeconds, frames);
                // false marks a failed level in the same event that OnLevelEnd sends with true.
                Firebase.OnLevelEndFirebaseEvent(false, (int)metrics["elapsedTimeInSeconds"], metrics["fps"]);
            }
        }

        public void ShowMediationDebugger()
        {
            adService.ShowMediationDebugger();
        }

        /// <summary>
        /// バナーを非表示にする
        /// </summary>
        public void HideBanner()
        {
            adService.HideBanner();
        }

        /// <summary>
        /// インタースティシャルを表示する
        /// </summary>
        public IEnumerator CoShowInterstitial()
        {
            // The interstitial count rises once the ad coroutine finishes; LastAdShown is not
            // consulted here.
            yield return adService.CoPlayInterstitial();
            OnInterstitialAdEnd();
        }

        /// <summary>
        /// リワードを表示する
        /// </summary>
        public IEnumerator CoShowRewarded()
        {
            // The rewarded count rises once the ad coroutine finishes; LastRewardedReceived is not
            // consulted here.
            yield return adService.CoPlayRewarded();
            OnRewardedAdEnd();
        }

        public void LoadRewarded()
        {
            adService.LoadRewarded();
        }

        /// <summary>
        /// FPSサインを表示する
        /// </summary>
        public void SetEnableFpsView(bool enabled)
        {
            // fpsView stays null until the debug menu is first opened, so earlier calls do
            // nothing.
            if (fpsView != null)
            {
                fpsView.SetEnable(enabled);
            }
        }
       
        /// <summary>
        /// デバッグメニューのFPSトグル
        /// </summary>
        public void OnToggleFpsView(bool on)
        {
            SetEnableFpsView(on);
        }

        /// <summary>
        /// バイブが利用可能かどうか
        /// </summary>
        public bool HasVibrator => false;

        //! @brief バイブが有効かどうか
        public bool VibrationEnabled => saveData.vibrationEnabled;

        //! @brief バイブ動作を設定する
        public void SetEnableVibration(bool enabled)
        {
            saveData.vibrationEnabled = enabled;
            Save();
        }

        //! @brief 弱くバイブする
        public void VibrateWeak()
        {
            // 何もしない
        }

        //! @brief 強くバイブする
        public void VibrateStrong()
        {
            // 何もしない
        }

        public string GetTestGroupRawValue(int index)
        {
            // Read whatever its Source, so a key that is not delivered still yields Remote
            // Config's static string.
            return firebase.RemoteConfig.GetValue("v" + index).StringValue;
        }

        public string GetTestGroupStringValue(int index, string prefix, string defaultValue = default)
        {
            // Key is prefix followed by index, e.g. prefix "p" and index 2 give "p2".
            var value = firebase.RemoteConfig.GetValue(prefix + index);
            // Only a value delivered remotely counts; a default or static (missing) value gives
            // the caller's defaultValue instead.
            var source = value.Source == ValueSource.RemoteValue ? value.StringValue : defaultValue;
            
            if (saveData.testGroupValues == null)
            {
                saveData.testGroupValues = new List<string>();
            }

            // The resolved value and the raw group value are appended on every call, so reading a
            // value twice records it twice.
            saveData.testGroupValues.Add(source);
            saveData.testGroupValues.Add(GetTestGroupRawValue(index));

            return source;
        }

        public string GetTestGroupStringValue(AbTestEntry entry, string defaultValue = default)
        {
            return GetTestGroupStringValue(entry.index, entry.prefix, defaultValue);
        }

        public bool GetTestGroupBoolValue(int index, string prefix, bool defaultValue = false)
        {
            var value = firebase.RemoteConfig.GetValue(prefix + index);
            // A remote boolean wins; otherwise defaultValue is used and recorded as "True" or
            // "False", matching the names in AbTestEntry.CreateBool.
            var source = value.Source == ValueSource.RemoteValue ? value.BooleanValue : defaultValue;
            
            if (saveData.testGroupValues == null)
            {
                saveData.testGroupValues = new List<string>();
            }

            saveData.testGroupValues.Add(source
                ? "True"
                : "False"
            );
            
            saveData.testGroupValues.Add(GetTestGroupRawValue(index));

            return source;
        }
        
        public bool GetTestGroupBoolValue(AbTestEntry entry, bool defaultValue = false)
        {
            return GetTestGroupBoolValue(entry.index, entry.prefix, defaultValue);
        }

        public int GetTestGroupIntValue(int index, string prefix, int defaultValue = 0)
        {
            var value = firebase.RemoteConfig.GetValue(prefix + index);
            // LongValue is narrowed to int by the cast, so values outside int range wrap.
            var source = value.Source == ValueSource.RemoteValue ? (int)value.LongValue : defaultValue;
            
            if (saveData.testGroupValues == null)
            {
                saveData.testGroupValues = new List<string>();
            }

            saveData.testGroupValues.Add(source.ToString());
            saveData.testGroupValues.Add(GetTestGroupRawValue(index));

            return source;
        }
        
        public int GetTestGroupIntValue(AbTestEntry entry, int defaultValue = 0)
        {
            return GetTestGroupIntValue(entry.index, entry.prefix, defaultValue);
        }
        
        public float GetTestGroupFloatValue(int index, string prefix, float defaultValue = 0f)
        {
            var value = firebase.RemoteConfig.GetValue(prefix + index);

            // DoubleValue is narrowed to float.
            var source = value.Source == ValueSource.RemoteValue ? (float)value.DoubleValue : defaultValue;

            if (saveData.testGroupValues == null)
            {
                saveData.testGroupValues = new List<string>();
            }

            // float.ToString uses the current culture, so the recorded text may use a comma as the
            // decimal separator.
            saveData.testGroupValues.Add(source.ToString());
            saveData.testGroupValues.Add(GetTestGroupRawValue(index));

            return source;
        }

        public float GetTestGroupFloatValue(AbTestEntry entry, float defaultValue = 0f)
        {
            return GetTestGroupFloatValue(entry.index, entry.prefix, defaultValue);
        }

        public void OnInterstitialAdEnd()
        {
            // インタースティシャル広告の表示回数を増やす
            firebase.OnInterstitialAdEnd();
            // The count lives only in the save data and is written at once.
            saveData.interstitialCount += 1;
            Save();
        }

        public void OnRewardedAdEnd()
        {
            // リワード広告の表示回数を増やす
            firebase.OnRewardedAdEnd();
            saveData.rewardedCount += 1;
            Save();
        }

        /// <summary>
        /// Raised by Update with the new readiness value only on frames where it changes.
        /// </summary>
        public UnityEvent<bool> OnInterstitialStateUpdate { get; } = new();

        public UnityEvent<bool> OnRewardedStateUpdate { get; } = new();

        private void Update()
        {
            // 隠しコマンドでデバッグメニューを開く
            if (hiddenCommand.IsReload())
            {
                // The menu is built the first time and reused after that.
                ShowDebugMenu();
            }

            // ReviewService is ticked by hand from here on every frame.
            ReviewService.Instance.ManualUpdate();
            // Ticking the ad service first means the readiness read below reflects this frame.
            adService.Update();
            var currentFrameInterstitialAdReady = InterstitialReady;
            var currentFrameRewardedAdReady = RewardedReady;

            // Example: false then true raises the event once with true, and it stays silent while
            // readiness stays true.
            if (lastFrameInterstitialAdReady != currentFrameInterstitialAdReady)
            {
                lastFrameInterstitialAdReady = currentFrameInterstitialAdReady;
                OnInterstitialStateUpdate.Invoke(currentFrameInterstitialAdReady);
            }

            if (lastFrameRewardedAdReady != currentFrameRewardedAdReady)
            {
                lastFrameRewardedAdReady = currentFrameRewardedAdReady;
                OnRewardedStateUpdate.Invoke(currentFrameRewardedAdReady);
            }
        }

        /// <summary>
        /// アプリケーションが停止/開始されたら呼ばれる
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            // Pause handling starts only after Initialize has recorded firstOpenTime.
            if (!string.IsNullOrEmpty(saveData.firstOpenTime))
            {
                // 広告再生中はサスペンドしない
                if (!AdPlaying)
                {
                    var now = DateTime.Now;
                    if (pause)
                    {
                        // The start time lets the resume branch measure how long the app was away.
                        suspendStartTime = now;
                        inSuspend = true;
                        StartCoroutine(adService.CoSuspend());
                    }
                    else if (inSuspend)
                    {
                        inSuspend = false;
                        // The flag is true when the app was away under 180 s: 120 s gives true,
                        // 200 s gives false.
                        StartCoroutine(adService.CoResume(((now - suspendStartTime).TotalSeconds < 180)));
                    }
            
                    // The debug menu hears pause and resume only in this branch, so not while an
                    // ad is playing.
                    if (debugMenu != null)
                    {
                        if (pause)
                        {
                            debugMenu.OnPause();
                        }
                        else
                        {
                            debugMenu.OnResume();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three bands: under 1/60 s the scale rises by 0.1 up to 1, over 1/30 s it drops by 0.1
        /// down to 0.1, and in between it stays. Example: 0.04 s at scale 1.0 gives 0.9.
        /// </summary>
        private void TryChangeResolution(double avgFrameTime)
        {
            // フレームレート希望が30の場合
            // 時間としては 1/60 未満で パフォーマンス０が保証されるのでそこまで解像度を上げる。
            // そうでない場合は平均フレーム1/30秒より速いならば解像度を上げる
            var oldScale = renderScale;
            if (avgFrameTime < (1.0 / 60.0))
            {
                // fpsが確保できており処理に余裕があるので解像度を上げる
                renderScale = Mathf.Min(1.0f, renderScale + 0.1f);
            }
            else if (avgFrameTime > (1.0 / 30.0))
            {
                // 足りていないので解像度を下げる
                renderScale = Mathf.Max(0.1f, renderScale - 0.1f);
            }

            // 解像度が変わった
            if (!Mathf.Approximately(oldScale, renderScale))
            {
                // 物理Lengthが取れないため　wで vmin を計算
                var urpDpi = (Screen.width / 100f) * renderScale;
                // Example: a 1080-pixel width at scale 0.9 gives 1080/100*0.9 = 9.72, applied with
                // msaa 0.
                UpdateResolution(urpDpi, 0);
            }
        }

        /// <summary>
        /// Sets the asset flags on each call, then MSAA, then may drop into low-resolution mode;
        /// returns dpi unchanged.
        /// </summary>
        private float UpdateResolution(float dpi, int msaa)
        {
            var asset = (UniversalRenderPipelineAsset)GraphicsSettings.currentRenderPipeline;

            // Set on every call, so a call that is not low-resolution turns HDR back on after an
            // earlier one turned it off.
            asset.supportsHDR = true;
            asset.supportsCameraOpaqueTexture = false;
            asset.supportsCameraDepthTexture = false;
            asset.supportsDynamicBatching = true;

            // An msaa of 0 or below sets one sample on the active URP asset.
            if (msaa > 0)
            {
                var msaaEnum = MsaaQuality.Disabled;
                // Any count other than 2, 4 or 8 falls back to MsaaQuality.Disabled.
                switch (msaa)
                {
                    case 2:
                        msaaEnum = MsaaQuality._2x;
                        break;
                    case 4:
                        msaaEnum = MsaaQuality._4x;
                        break;
                    case 8:
                        msaaEnum = MsaaQuality._8x;
                        break;
                }

                // The level is written to the cast pipeline asset, to QualitySettings and to
                // UniversalRenderPipeline.asset.
                asset.msaaSampleCount = (int)msaaEnum;
                QualitySettings.antiAliasing = (int)msaaEnum;
                UniversalRenderPipeline.asset.msaaSampleCount = (int)msaaEnum;
            }
            else
            {
                UniversalRenderPipeline.asset.msaaSampleCount = 1;
            }

            // One percent of the shorter screen side: 1080x2340 gives 10.8.
            var vmin = Mathf.Min(Screen.width, Screen.height) / 100f;
            // Example: dpi 9.72 below the default, and 10.8*0.9 = 9.72 above a minVmin of 5, so
            // low-resolution mode applies.
            var lowResolution = (dpi < resolutionSettings.defaultUrpDpi) && ((vmin * renderScale) > resolutionSettings.minVmin);
            if (lowResolution)
            {
                // Low-resolution mode also changes these global light settings along with turning
                // off HDR.
                GraphicsSettings.lightsUseLinearIntensity = false;
                GraphicsSettings.lightsUseColorTemperature = false;
                asset.supportsHDR = false;
            }

            return dpi;
        }

        /// <summary>
        /// Startup sequence over several frames: first-launch defaults, China overrides, waiting
        /// for ad init, iOS tracking consent, user properties, then catching up on a pause that
        /// happened meanwhile.
        /// </summary>
        private IEnumerator CoStart(bool firstAccess)
        {
            if (firstAccess)
            {
                // First-launch defaults: vibration on (saved at once) and sound on.
                SetEnableVibration(true);
                soundManager.SetEnableSound(true);

                // 解像度を更新
                UpdateResolution(resolutionSettings.defaultUrpDpi, 0);
            }
            
            var isInChina = Utility.IsInChina();
            // In China sound and vibration are switched off on every launch, whatever was saved.
            if (isInChina)
            {
                saveData.soundEnabled = false;
                soundManager.SetEnableSound(false);
                SetEnableVibration(false);
            }

            adService.Initialize();

            // Skipped in the editor; on a device it waits one frame at a time with no timeout.
            while (!adService.Initialized && !Application.isEditor)
            {
                yield return null;
            }
            
            var userTrackingAllowed = false;
            
            // App tracking consent is handled only on iPhone with an OS version of at least 14.5.
            if (Application.platform == RuntimePlatform.IPhonePlayer && Utility.GetOSVersion() >= 14.5f)
            {
                // Analytics collection follows the authorization status found at startup.
                userTrackingAllowed =
                    ATTrackingStatusBinding.GetAuthorizationTrackingStatus() ==
                    ATTrackingStatusBinding.AuthorizationTrackingStatus.AUTHORIZED;
                firebase.SetAnalyticsCollectionEnabled(userTrackingAllowed);
                
                // Below 17.1 minimum tracking is enabled whatever the status; from 17.1 on only
                // when authorized.
                if (Utility.GetOSVersion() < 17.1f || userTrackingAllowed)
                {
                    adService.EnableTrackingMinimum();
                    Debug.Log($"[ATT] init status {ATTrackingStatusBinding.GetAuthorizationTrackingStatus()}");
                }

                var trackingStatus = ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
                // An undecided status runs the dialog hook, waits 0.3 s, then polls for the user's
                // answer.
                if (trackingStatus == ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED) {
                    yield return CoShowGdprDialog();
                    yield return new WaitForSeconds(0.3f);
                    var t = 0;
                    // Polls once per frame for at most 300 frames, leaving early as soon as the
                    // status is decided.
                    while(trackingStatus == ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED) {
                        if(t == 300) break;
                        t++;
                        yield return null;
                        trackingStatus = ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
                    }
                    
                    // A status still undecided after the limit counts as not allowed.
                    userTrackingAllowed = trackingStatus == ATTrackingStatusBinding.AuthorizationTrackingStatus.AUTHORIZED;
                    firebase.SetAnalyticsCollectionEnabled(userTrackingAllowed);
                    
                    if (userTrackingAllowed)
                    {
                        adService.EnableTrackingMinimum();
                        Debug.Log($"[ATT] user {ATTrackingStatusBinding.GetAuthorizationTrackingStatus()}");
                    }
                }
                else {
                    // A status that was already decided, whether authorized or not, still enables
                    // minimum tracking.
                    adService.EnableTrackingMinimum();
                }
            }
            else
            {
                // On other platforms and older iOS, tracking counts as allowed.
                userTrackingAllowed = true;
                adService.EnableTrackingMinimum();
            }
            
            yield return new WaitForSeconds(0.3f);

            // Sent only after consent handling, with a further 0.3 s wait first.
            SendUserProperties();
            
            // A pause that came in while this coroutine waited gets its ad resume here, with the
            // same 180-second rule as OnApplicationPause.
            if (inSuspend)
            {
                var now = DateTime.Now;
                StartCoroutine(adService.CoResume(((now - suspendStartTime).TotalSeconds < 180)));
            }
        }

        private IEnumerator CoShowGdprDialog()
        {
            // Waits a single frame before returning.
            yield return null;
        }

        private void InitializeFirebase(bool isInChina)
        {
            firebase.SetEnableAnalytics(!isInChina);
            firebase.SetEnableCrashlytics(!isInChina);
            firebase.SetEnablePerformance(!isInChina);
        }

        private void InitializeAbTests(IEnumerable<AbTestEntry> entries)
        {
            // A null list leaves TestGroupIndices and the defaults untouched.
            if (entries == null)
            {
                return;
            }

            // Cleared so TestGroupIndices holds one group number per entry, in entry order.
            firebase.TestGroupIndices.Clear();
            foreach (var entry in entries)
            {
                InitializeAbTest(entry);
                // 割り当てられたグループ番号 (Remote Config の "v" + index、未配信なら0)
                firebase.TestGroupIndices.Add((int)firebase.RemoteConfig.GetValue("v" + entry.index).LongValue);
            }
        }

        /// <summary>
        /// Each option name becomes key prefix+name with its position as default: prefix "b" with
        /// False/True gives "bFalse"=0 and "bTrue"=1. Null values register nothing.
        /// </summary>
        private void InitializeAbTest(AbTestEntry entry)
        {
            if (entry.values == null)
            {
                return;
            }

            for (var i = 0; i < entry.values.Length; ++i)
            {
                var value = entry.values[i];

                firebase.RemoteConfig.SetDefault(entry.prefix + value, i);
            }
        }

        private void Save()
        {
            // The whole object is serialized every time, and PlayerPrefs.Save writes it to
            // storage.
            PlayerPrefs.SetString(playerPrefsSaveDataKey, JsonUtility.ToJson(saveData));
            PlayerPrefs.Save();
        }

        private void ShowDebugMenu()
        {
            if (debugMenu == null)
            {
                var go = Instantiate(debugMenuPrefab, canvasTransform, false);
                // The menu is bound to this service before it is given load data.
                go.ManualStart(this);

                var loadData = new DebugMenuBase.LoadData
                {
                    levelStartTime = levelStartTime,
                    testGroupIndices = firebase.TestGroupIndices,
                    recentEvents = firebase.RecentEvents,
                };

                go.HandleLoad(loadData);
                go.MarkAsSystem();

                debugMenu = go;

                // FPS表示はデバッグメニューの中にあり、メニューを閉じても表示できる
                fpsView = go.GetComponentInChildren<FpsView>(true);
                // Passing true includes inactive children, so an FpsView that starts hidden is
                // still found.
                fpsView.Show(this);
                // Initial visibility comes from CheatConfig.DebugFpsViewVisible.
                SetEnableFpsView(CheatConfig.DebugFpsViewVisible);
            }

            debugMenu.Show();
        }

        private void OnLogReceived(string logString, string stackTrace, LogType type)
        {
            // Errors and exceptions are recorded as errors with their stack trace; every other log
            // type, warnings included, goes to the plain Firebase log.
            if (type == LogType.Error ||
                type == LogType.Exception)
            {
                firebase.RecordError(logString, stackTrace);
                return;
            }

            firebase.Log(logString);
        }

        private void OnException(string logString, string stackTrace)
        {
            // Stack traces containing this marker are dropped; all others are recorded as
            // exceptions.
            if (stackTrace.Contains("LOAD_CLASS_ERROR"))
            {
                return;
            }

            firebase.RecordException(logString, stackTrace);
        }

        private void SendUserProperties()
        {
            // 英語でプレイしたかどうか
            var playInEnglish =
                (Application.systemLanguage != SystemLanguage.Japanese) &&
                (Application.systemLanguage != SystemLanguage.ChineseSimplified) &&
                (Application.systemLanguage != SystemLanguage.ChineseTraditional);

            // 使用言語
            var version = 0;
            // Exactly one branch runs, so version holds a single bit: 1, 2, 4 or 8.
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                version |= 0x0001;
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                version |= 0x0002;
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                version |= 0x0004;
            }
            else
            {
                version |= 0x0008;
            }

            // Privacy Policy の URLカスタムパラメータ
            var appVersion = $"{version:D5}";

            // D5 pads to five digits, e.g. Japanese gives "00001" and any other language "00008",
            // sent as applications_version.
            var dict = new Dictionary<string, object>();
            dict.Add("applications_version", appVersion);
            dict.Add("play_in_english", playInEnglish);
            firebase.SetFirebaseEvent("set_user_properties", dict);
        }
    }
}

using System;
using UnityEngine;
using UnityEngine.UI;
#if ENABLE_INPUT_SYSTEM
using UnityEngine.InputSystem.UI;
#endif
using Object = UnityEngine.Object;

namespace Beltelio
{
    public class DebugMenuBase : MonoBehaviour
    {
        /// <summary>
        /// SystemServiceから渡す表示用データ
        /// </summary>
        public class LoadData
        {
            public DateTime levelStartTime;
            public System.Collections.Generic.List<int> testGroupIndices;
            public System.Collections.Generic.List<string> recentEvents;
        }

        [SerializeField] private GameObject visibleRoot;
        [SerializeField] private Text versionsText;
        [SerializeField] private Text resolutionText;
        [SerializeField] private Text testGroupText;
        [SerializeField] private Text levelTimeText;
        [SerializeField] private Text recentEventsText;
        [SerializeField] private Toggle fpsToggle;
        [SerializeField] private Button mediationDebuggerButton;
        [SerializeField] private Button closeButton;

        private HyperCasual.SystemService systemService;
        private LoadData loadData;
        private DateTime pauseTime;

        public void ManualStart(HyperCasual.SystemService systemService)
        {
            this.systemService = systemService;

            this.closeButton.onClick.AddListener(this.OnClickClose);
            this.fpsToggle.onValueChanged.AddListener(this.OnToggleFpsView);

            this.versionsText.text = "VERSION " + Application.version;
            this.testGroupText.text = "TEST GROUP " + "None";
            this.fpsToggle.SetIsOnWithoutNotify(CheatConfig.DebugFpsViewVisible);
            this.visibleRoot.SetActive(false);
        }

        public void OnClickMediationDebugger()
        {
            MaxSdk.ShowMediationDebugger();
        }

        public void OnClickClose()
        {
            this.visibleRoot.SetActive(false);
        }

        public void OnToggleFpsView(bool on)
        {
            CheatConfig.DebugFpsViewVisible = on;
            this.systemService.OnToggleFpsView(on);
        }

        public void HandleLoad(LoadData loadData)
        {
            this.loadData = loadData;
            if (loadData.testGroupIndices != null && loadData.testGroupIndices.Count > 0)
            {
                this.testGroupText.text = "TEST GROUP " + string.Join(",", loadData.testGroupIndices);
            }
        }

        /// <summary>
        /// システムのメニューとして、ゲームのUIより手前に表示する
        /// </summary>
        public void MarkAsSystem()
        {
            this.transform.SetAsLastSibling();
        }

        public void OnPause()
        {
            this.pauseTime = DateTime.Now;
        }

        /// <summary>
        /// サスペンドしていた時間はレベルの経過時間に含めない
        /// </summary>
        public void OnResume()
        {
            if (this.loadData != null)
            {
                this.loadData.levelStartTime += DateTime.Now - this.pauseTime;
            }
        }

        public void Show()
        {
            this.visibleRoot.SetActive(true);
        }

        public void Hide()
        {
            this.visibleRoot.SetActive(false);
        }

        private void Update()
        {
            this.UpdateResolutionText();
            this.UpdateLoadDataText();
        }

        /// <summary>
        /// レベルの経過時間 (サスペンド中を除く) と直近のイベント
        /// </summary>
        private void UpdateLoadDataText()
        {
            this.levelTimeText.text = $"LEVEL TIME {(DateTime.Now - this.loadData.levelStartTime).TotalSeconds:0.0}";
            this.recentEventsText.text = "RECENT EVENTS\n" + string.Join("\n", this.loadData.recentEvents);
        }

        private void UpdateResolutionText()
        {
            this.resolutionText.text = $"SCREEN {Screen.width} x {Screen.height}";
        }
    }
}

namespace Beltelio.HyperCasual
{
	// Token: 0x0200016F RID: 367
	public interface IVibrator
	{
		// Token: 0x17000120 RID: 288
		// (get) Token: 0x060007BD RID: 1981
		bool HasVibrator { get; }

		// Token: 0x17000121 RID: 289
		// (get) Token: 0x060007BE RID: 1982
		bool VibrationEnabled { get; }

		// Token: 0x060007BF RID: 1983
		void SetEnableVibration(bool enabled);

		// Token: 0x060007C0 RID: 1984
		void VibrateWeak();

		// Token: 0x060007C1 RID: 1985
		void VibrateStrong();
	}
}

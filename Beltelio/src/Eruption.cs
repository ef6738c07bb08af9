/*
 * Eruption projectile whose visual state is its list of particle effects: every listed effect
 * object is switched on or off together, and a reset also snaps it back to its parent's origin.
 */
using System.Collections.Generic;
using UnityEngine;

public class Eruption : Projectile {
	public override void ToggleEffect(bool isOn) {
		//모든 이펙트 종료, 다시 시작
		if (!isOn) {
			this._particleEffects.ForEach(delegate (ParticleSystem ps) {
				ps.gameObject.SetActive(false);
			});
			return;
		}
		this._particleEffects.ForEach(delegate (ParticleSystem ps) {
			ps.gameObject.SetActive(true);
		});
	}

	protected override void Reset() {
		base.Reset();
		//위치 초기화
		base.transform.localPosition = Vector3.zero;
		this._particleEffects.ForEach(delegate (ParticleSystem ps) {
			ps.gameObject.SetActive(true);
		});
	}

	[SerializeField]
	private List<ParticleSystem> _particleEffects;
}

using Beltelio.HyperCasual;
using UnityEngine;

/// <summary>
/// Hit popup launcher; does nothing while the session mode is None.
/// </summary>
public class LevelUiHit : MonoBehaviour
{
    public void StartLevel(Data data){}

    public void Play(Data data, AttackData attack){
        if(data.GetSession().mode != GameSession.Mode.None){
            var system = Instance<SystemService>.I;
            system.cameraContext.TimeScaleAnimation((t)=>{
                var item = Instance<LevelUiHitItem>.I;
                item.PlayEffect((ratio)=>{
                    var camera = system.cameraContext.hitCamera;
                    AttackData newAttack = null;
                    attack.targetPositions.ForEach((d)=>{
                        // 1 - (1 - t)^3 is an ease-out cubic, e.g. t = 0.5 gives 0.875.
                        newAttack = attack.CreateRatioData(1f - Mathf.Pow(1f - t, 3));
                    });
                    item.Play(data, newAttack);
                });
            });
        }
    }
}

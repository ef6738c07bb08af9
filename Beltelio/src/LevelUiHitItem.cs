/*
 * Animates one damage popup. The text shows the rounded damage, then steps every 0.1 s, 18 times
 * in all. Over these steps it rises from the hit and fades in, falls back and fades out, and
 * bounces and spins meanwhile. It then squashes flat and destroys its parent object.
 */
using Beltelio.HyperCasual;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

[ExecuteAlways]
public class LevelUiHitItem : MonoBehaviour
{
    public void Play(Data data, AttackData attack){
        StartCoroutine(CoPlay(data, attack));
    }

    private IEnumerator CoPlay(Data data, AttackData attack){
        var camera = Camera.main;
        // The popup's text is its child; it shows the damage as a whole number.
        var text = this.Get<Text>(true);
        text.text = Mathf.RoundToInt(attack.damage).ToString();

        var textColor = text.color;

        // The popup starts at the screen position of the hit.
        var position = camera.WorldToScreenPoint(attack.position);
        transform.position = position;

        Graphic[] graphics = new Graphic[]{
            text
        };
        // ratio advances by 0.2 per step, so the first branch covers only steps 0 and 1 and the
        // second covers steps 2 to 10; from step 3 on, the second branch's lerp factors pass 1, so
        // the Lerps hold the text at the hit with alpha 0.
        for(var i = 0;i < 18;++i){
            float ratio = i / 5f;
            // level is 2e, about 5.44; it is both the bounce height added to y and the length
            // passed to Ease.CoLerp.
            float level = Mathf.Exp(1f) * 2;
            float rotationZ = ratio * 360f;
            Color c = textColor;

            if(ratio <= 0.25f){
                // At step 1, ratio 0.2 gives a factor of 0.8, so the text is 80% of the way up to
                // a fifth of the camera's orthographic size above the hit, at 80% of its alpha.
                position = Vector3.Lerp(attack.position, attack.position + new Vector3(0f, camera.orthographicSize * 0.2f, 0f), ratio / 0.25f);
                
                // At ratio 0.2, Repeat gives 0.05, so ratioY is 0.5; PingPong keeps 0.5, doubled
                // to 1, and the curve adds the full 5.44. At ratio 0, nothing is added.
                float ratioY = Mathf.Repeat(ratio, 0.15f) / 0.10f;
                ratioY = Mathf.PingPong(ratioY, 0.5f) * 2f;
                position.y += AnimationCurve.EaseInOut(0f, 0f, 1f, 1f).Evaluate(ratioY) * level;

                c = Color.Lerp(new Color(c.r, c.g, c.b, 0), textColor, ratio / 0.25f);
            }
            else if(i <= 10){
                // At step 2, ratio 0.4 gives a factor of 0.6, so the text is 60% of the way back
                // down, with 40% of its alpha left.
                position = Vector3.Lerp(attack.position + new Vector3(0f, camera.orthographicSize * 0.2f, 0f), attack.position, (ratio - 0.25f) / 0.25f);
                
                float ratioY = Mathf.Repeat(ratio, 0.15f) / 0.10f;
                ratioY = Mathf.PingPong(ratioY, 0.5f) * 2f;
                position.y += AnimationCurve.EaseInOut(0f, 0f, 1f, 1f).Evaluate(ratioY) * level;

                c = Color.Lerp(textColor, new Color(c.r, c.g, c.b, 0), (ratio - 0.25f) / 0.25f);
            }

            // Step 0 starts no easing. Each later step starts one that pulls position toward the
            // hit and places and spins each graphic. position is shared by the loop and all these
            // callbacks, while c and rotationZ are fixed for each step. A graphic is hidden while
            // that step's alpha is 0.
            if(0 < ratio){
                System.Action<float> actionAlpha = (f) =>
                {
                    var camera = Camera.main;
                    position = Vector2.Lerp(position, attack.position, f);
                    float positionRatio = camera.WorldToViewportPoint(position).x;
                    foreach (var graphic in graphics)
                    {
                        graphic.transform.position = position;
                        // The spin adds two full turns across the viewport's width to the step's
                        // own angle.
                        graphic.transform.rotation = Quaternion.Euler(0, 0, rotationZ + positionRatio * 360f * 2);
                        if(c.a <= 0){
                            graphic.SetActive(false);
                        }
                        else{
                            graphic.SetActive(true);
                        }
                    }
                };
                StartCoroutine(Ease.CoLerp(level, actionAlpha));
            }
            yield return new WaitForSeconds(0.10f);
        }

        // After the 1.8 s of steps, a 0.25 s squash follows.
        var animationTime = 0.25f;
        StartCoroutine(Ease.CoLerp(animationTime, (ratio)=>
        {
            foreach (var graphic in graphics)
            {
                // PingPong(ratio * 3, 1) runs 0, 1, 0, 1, so the width swings between 0 and 1.25
                // while the height stays 0.
                graphic.transform.localScale = new Vector3(1.25f, 0f, 1) * (AnimationCurve.Linear(0f, 0f, 1f, 1f).Evaluate(Mathf.PingPong(ratio * 3, 1)));
            }
        }
        ));
        yield return new WaitForSeconds(animationTime);

        // Removing the text's parent takes the whole popup away.
        GameObject.Destroy(text.transform.parent.gameObject);
    }
}

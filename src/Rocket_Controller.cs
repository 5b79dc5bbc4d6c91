/*
 * Starts or stops three engine particle systems. After a half-second delay it tweens the rocket
 * over 2.2 seconds, to the local origin on start or down to local Y -1230 on stop.
 */
using UnityEngine;
using DG.Tweening;

public class Rocket_Controller : MonoBehaviour {
    public ParticleSystem fx_engine_1;
    public ParticleSystem fx_engine_2;
    public ParticleSystem fx_engine_3;

    void Start ()
    {

	}

    public void StartRocket()
    {
        fx_engine_1.Play();
        fx_engine_2.Play();
        fx_engine_3.Play();

        transform.DOLocalMove(new Vector3(0, 0, 0), 2.2f).SetDelay(0.5f);
    }

    public void StopRocket()
    {
        fx_engine_1.Stop();
        fx_engine_2.Stop();
        fx_engine_3.Stop();

        transform.DOLocalMove(new Vector3(0, -1230, 0), 2.2f).SetDelay(0.5f);
    }
}

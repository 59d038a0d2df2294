/*
 * Spins its object one full turn about z over 1.5 s with easing in and out, then removes itself.
 * The curve runs from the starting angle to 360 more, so the object ends facing as it began.
 */
using UnityEngine;

public class BWRotateObject360 : CGMonoBehaviour
{
    AnimationCurve curve;
    private float delayTime = 1.5f;    
    Quaternion rot;
    Vector3 rotV;
    float timer;
    
    public override void onCreate()
    {
        base.onCreate();
        float startZ = this.transform.localRotation.eulerAngles.z;
        curve = AnimationCurve.EaseInOut(0, startZ, delayTime, startZ + 360);
    }

    public override void onUpdate()
    {
        base.onUpdate();
        rotV.z = curve.Evaluate(timer);
        // Only z is set, so any x or y rotation is replaced by zero each frame.
        rot.eulerAngles = rotV;
        transform.rotation = rot;
        timer += Time.deltaTime;
        if (timer > delayTime)
        {
            Destroy(this);
        }
    }
}

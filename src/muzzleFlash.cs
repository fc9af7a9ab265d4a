/*
 * Shows a brief flash that faces the main camera with a random right-angle twist and destroys
 * itself after a random lifetime.
 */
using UnityEngine;
using System;

[Serializable]
public partial class muzzleFlash : MonoBehaviour
{
    public float minLife;
    public float maxLife;
    private float destroyTime;
    private float angle;

    public muzzleFlash()
    {
        minLife = 0.01f;
        maxLife = 0.02f;
    }

    public virtual void Start()
    {
        destroyTime = Time.time + UnityEngine.Random.Range(minLife, maxLife);
        // The int overload excludes its maximum, so this gives 0, 1 or 2, which makes the angle 0,
        // 90 or 180 degrees.
        angle = 90 * Mathf.Round(UnityEngine.Random.Range(0, 3));
    }

    public virtual void Update()
    {
        if (Time.time > destroyTime) { UnityEngine.Object.Destroy(this.gameObject); }
        // LookAt replaces the rotation every frame, so the stored twist is added to z again
        // afterwards.
        this.transform.LookAt(Camera.main.transform.position);
        Quaternion rotation = this.transform.localRotation;
        Vector3 euler = rotation.eulerAngles;
        euler.z = euler.z + angle;
        rotation.eulerAngles = euler;
        this.transform.localRotation = rotation;
    }

    public virtual void Main() { }
}

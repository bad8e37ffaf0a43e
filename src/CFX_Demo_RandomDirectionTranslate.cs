/*
 * Moves the object every frame along a direction chosen once at start, optionally also drifting
 * along the physics gravity vector.
 */
using UnityEngine;

//Random translation
public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
    public bool gravity;
    private Vector3 dir;
    public float speed = 30;
    public Vector3 baseDir = Vector3.zero;
    public Vector3 axis = Vector3.forward;

    //Random direction
    void Start() {
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;

        // Component-wise multiply: the default axis (0,0,1) keeps only the z part.
        dir.Scale(axis);

        dir += baseDir;
    }

    //Update particle position
    void Update() {
        transform.Translate(dir * speed * Time.deltaTime);
        if (this.gravity)
        {
            transform.Translate(Physics.gravity * Time.deltaTime);
        }
    }
}

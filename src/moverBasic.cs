/*
 * Moves the object at a constant speed vector, either as one Rigidbody2D impulse on enable or by
 * translating it every physics step.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody2D))]
public class moverBasic : MonoBehaviour
{
    [Tooltip("Apply the speed to the Rigidbody2D at start. Doesn't use Update (cannot change speed during play). If False, FixedUpdate is used.")]
    public bool applyForceOnEnable;
    public Vector3 speed = new Vector3(0f, 1f, 0f);
    private void OnEnable() {
        if (applyForceOnEnable) {
            GetComponent<Rigidbody2D>().AddForce(speed, ForceMode2D.Impulse);
        }
    }
    void FixedUpdate()
    {
        // Translate defaults to local space, so speed follows the object's own rotation.
        if (!applyForceOnEnable)
        transform.Translate(speed * Time.deltaTime);
    }
}

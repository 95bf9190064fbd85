using UnityEngine;

public class rotateCar : MonoBehaviour
{
    public float sensitivity;
    private Vector3 mouseReference;
    private Vector3 mouseOffset;
    private Vector3 rotation;


    // Start is called before the first frame update
    void Start()
    {
        rotation = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
                // Turns by sensitivity degrees every frame around the local up axis, so the speed
                // depends on frame rate.
                transform.Rotate(Vector3.up * sensitivity);
    }
}

/*
 * Moves the camera in an orbit around a target, steered by ControlFreak2 input axes, with a UI
 * slider setting the zoom distance. OnEnable caches the transform and takes the starting yaw and
 * pitch from the camera's current rotation. Each Update then adds the input to those angles,
 * clamps the pitch and the slider distance, and eases the rotation and distance toward their
 * goals. Finally it places the camera behind the target along its own forward axis.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class CamerOrbit : MonoBehaviour {
    private Transform m_transform;
    public Transform target;
    [System.Serializable]
    public class CameraOrbitSettings {
        public float distance = 10.0f;

        [Space(5)]
        public float horizontalSpeed = 5.0f;
        public float verticalSpeed = 2.5f;
        public float distanceSpeed = 10.0f;

        [Space(5)]
        public float minVerticalAngle = -20.0f;
        public float maxVerticalAngle = 80.0f;
        public float minDistance = 5.0f;
        public float maxDistance = 50.0f;

        [Space(5)]
        public float orbitDamping = 4.0f;
        public float distanceDamping = 4.0f;
    }
    public Slider _slider;
    public CameraOrbitSettings orbitSettings = new CameraOrbitSettings();

    /// <summary>
    /// m_orbitX is yaw and m_orbitY is pitch, both in degrees. m_orbitDistance is a smoothed
    /// distance that trails orbitSettings.distance.
    /// </summary>
    private float m_orbitX, m_orbitY, m_orbitDistance;

    void Start () {
	
	}


    void OnEnable()
    {
        m_transform = GetComponent<Transform>();

        InitializeMouseOrbit();
    }

    void Update()
    {
        DoMouseOrbit();
    }

    private void InitializeMouseOrbit()
    {
        m_orbitDistance = orbitSettings.distance;
        Vector3 angles = m_transform.eulerAngles;
        m_orbitX = angles.y;
        // Unity reports eulerAngles.x in 0..360, so a downward tilt of 350 becomes -10 and can be
        // compared with the -20..80 clamp range.
        m_orbitY = angles.x > 180 ? angles.x - 360 : angles.x;
    }

    private void DoMouseOrbit()
    {
        if (target == null)
            return;

        m_orbitX += CF2Input.GetAxis("Mouse X") * orbitSettings.horizontalSpeed;
        m_orbitY -= CF2Input.GetAxis("Mouse Y") * orbitSettings.verticalSpeed;

        // The slider value replaces the configured distance every frame before clamping, so a
        // slider value of 60 with maxDistance 50 ends up as 50.
        orbitSettings.distance = _slider.value;

        m_orbitY = Mathf.Clamp(m_orbitY, orbitSettings.minVerticalAngle, orbitSettings.maxVerticalAngle);
        orbitSettings.distance = Mathf.Clamp(orbitSettings.distance, orbitSettings.minDistance, orbitSettings.maxDistance);

        // The Lerp factor is distanceDamping times deltaTime. At 4 and 60 fps that is about 0.067,
        // closing roughly 6.7% of the gap each frame.
        m_orbitDistance = Mathf.Lerp(m_orbitDistance, orbitSettings.distance, orbitSettings.distanceDamping * Time.deltaTime);

        m_transform.rotation = Quaternion.Slerp(m_transform.rotation, Quaternion.Euler(m_orbitY, m_orbitX, 0), Time.deltaTime * orbitSettings.orbitDamping);
        // The camera sits m_orbitDistance units back along its rotated -Z axis, so the target
        // stays centred ahead of it.
        m_transform.position = target.position + m_transform.rotation * new Vector3(0, 0, -m_orbitDistance);
    }
}

/*
 * Shows one shared health bar while the ray from the screen centre hits any "Flesh" object, and
 * only the instance that was hit sets the fill. divide holds the starting hitPoints, so 60 hit
 * points left out of 100 gives a fill of 0.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class lookAtdino : MonoBehaviour
{
    public CharacterDamage _characterDamage;
    public Image health;
    public float divide;
    public Camera cam;
    public float hitp;
    // Start is called before the first frame update
    void Start()
    {
        _characterDamage = gameObject.GetComponent<CharacterDamage>();
        health = FindObjectOfType<bloodFind>().GetComponent<Image>();
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        divide = _characterDamage.hitPoints;
    }

    // Update is called once per frame
    void Update()
    {

        Ray ray = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f,0));
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 1000))
        {
           

            // Any other tag hides the bar, and a ray that hits nothing within 1000 units leaves
            // the bar as it was.
            if (hit.transform.tag == "Flesh" )
            {
                health.gameObject.SetActive(true);
                if (hit.transform == transform)
                    health.fillAmount = _characterDamage.hitPoints / divide; 
            }
           else
            {
                health.gameObject.SetActive(false);
            }
        }
    }
}

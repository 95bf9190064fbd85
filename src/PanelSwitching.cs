using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelSwitching : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Hides the panel after its "exit" clip has had 0.3 s to play.
    /// </summary>
    public void Swape(GameObject panel)
    {
        StartCoroutine(SwitchPanel(panel));
    }

    IEnumerator SwitchPanel(GameObject panel)
    {

        yield return new WaitForSeconds(0f);

        // Needs an Animation with an "exit" clip on the panel or one of its children.
        panel.gameObject.GetComponentInChildren<Animation>().Play("exit");

        yield return new WaitForSeconds(0.3f);

        panel.gameObject.SetActive(false);

    }

}

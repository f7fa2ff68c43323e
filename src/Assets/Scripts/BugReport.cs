using UnityEngine;

public class BugReport : MonoBehaviour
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
    /// Button handler that opens the bug report form in the system browser.
    /// </summary>
    public void bugReport()
    {
        Application.OpenURL ("https://docs.google.com/forms/d/e/FORM_ID/viewform?usp=sf_link");
    }
}

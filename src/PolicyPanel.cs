/*
 * Drives a consent panel with two toggles and an OK button. The button is enabled only while both
 * toggles are on, and OK calls PrefManager.setIsAccept(true) and hides this panel. Start turns
 * both toggles on, enables OK and hides the separate privacy panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PolicyPanel : MonoBehaviour
{
    public GameObject toggleButton1;
    public GameObject toggleButton2;
    public GameObject okButton;
    public GameObject privacyPanel;
    // Start is called before the first frame update
    void Start()
    {

        toggleButton1.GetComponent<Toggle>().isOn = true;
        toggleButton2.GetComponent<Toggle>().isOn = true;
        okButton.GetComponent<Button>().interactable = true;
        // ko cho hien nua
        hidePrivacyPanel();
    }
    /// <summary>
    /// Both handlers ignore the passed value and reread both toggles, so either one can be wired to
    /// either toggle.
    /// </summary>
    public void toggleButton1Click(bool b)
    {
        okButton.GetComponent<Button>().interactable = 
            toggleButton2.GetComponent<Toggle>().isOn && toggleButton1.GetComponent<Toggle>().isOn;
    }

    public void toggleButton2Click(bool b)
    {
        okButton.GetComponent<Button>().interactable =
             toggleButton2.GetComponent<Toggle>().isOn && toggleButton1.GetComponent<Toggle>().isOn;
    }

    public void okClick()
    {
        PrefManager.setIsAccept(true);
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void showPrivacyPanel()
    {
        privacyPanel.SetActive(true);
    }

    public void hidePrivacyPanel()
    {

        privacyPanel.SetActive(false);
    }

}

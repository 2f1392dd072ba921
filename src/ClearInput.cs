/*
 * Blanks the text of an input field's second child and restores it from the third child, so the
 * child order matters; it also plays a stored clip on a shared menu object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearInput : MonoBehaviour {
    
    public InputField myinput;
   

   
    public void  myinputclick()
        {
        this.myinput.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
        
    }
    public void myinputtextback()
    {
        this.myinput.transform.GetChild(1).GetComponent<Text>().text = this.myinput.transform.GetChild(2).GetComponent<Text>().text;
    }
    public void hidemenu()
        {
        // The clip is assigned first so that Play runs it.
        AllDataHolder.alldata.menupage.GetComponent<Animation>().clip = AllDataHolder.alldata.menustay;
        AllDataHolder.alldata.menupage.GetComponent<Animation>().Play();
        }
}

/*
 * Handles the app's menu buttons. Each of the three tab handlers picks a stored pincode from
 * PlayerPrefs and asks the shared AllApi instance to fetch that tab's data. It then slides every
 * shown page out, slides its own page in and highlights its tab label. Shared state lives in the
 * AllDataHolder on the main camera, cached by Start and also reached through its static alldata
 * field. The menu toggle reads the menu page's current clip to pick a direction and hides or shows
 * the web view around it, while the remaining handlers swap pages, keep a re-registration number,
 * start re-registration and toggle the help page.
 */
using UnityEngine;
using UnityEngine.UI;

public class showpage : MonoBehaviour {

	public GameObject nextpage;
	/// <summary>
	/// Set in Start, so it refers to whichever instance started last.
	/// </summary>
	public static showpage show1;
	public bool ismenu;
	public AllDataHolder alldata;

	// Use this for initialization
	void Start () {
		show1 = this;
		// Every handler reads this cached holder, so they depend on Start having run first.
		alldata = Camera.main.GetComponent<AllDataHolder> ();
	
	}
	

	public void labclick()
	{
		string pin = string.Empty;
		// When isNodataforlab is set, the request uses the pincodeforchange entry instead of
		// pincode1.
		if (!AllApi.allapi.isNodataforlab)
		{
			pin = PlayerPrefs.GetString ("pincode1");
			print (pin);
		} 
		else 
		{
			pin = PlayerPrefs.GetString ("pincodeforchange");
			print (pin);
		}

		AllDataHolder.alldata.isstartone = false;
		AllApi.allapi.GetallLab (pin);
		// A page's current clip doubles as its state: one whose clip is panelcome counts as shown,
		// so it is switched to panelback and played. Only the first animpagecount entries are
		// checked.
		for (int i = 0; i < alldata.animpagecount; i++) {
			if (alldata.Allanimatedpage[i].GetComponent<Animation> ().clip == alldata.panelcome) {
				alldata.Allanimatedpage[i].GetComponent<Animation> ().clip = alldata.panelback;
				alldata.Allanimatedpage[i].GetComponent<Animation>().Play ();
			} 
		}

		// Done after the loop, so the lab page ends on panelcome even if the loop has just sent it
		// back.
		alldata.labpage.GetComponent<Animation> ().clip = alldata.panelcome;
		alldata.labpage.GetComponent<Animation>().Play ();

		// The label material marks the selected tab, and the other two labels are reset to normal.
		alldata.labbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textselect;
		alldata.medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textnormal;
		alldata.bankbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textnormal;

		AllApi.allapi.messagebox.SetActive (true);



		if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
			Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
		}
					
		// With both flags cleared, menuclick no longer shows or hides the web view until something
		// sets them again.
		Camera.main.GetComponent<AllDataHolder> ().lebtest = false;
		Camera.main.GetComponent<AllDataHolder> ().desiase = false;
			
	}

	/// <summary>
	/// Same steps as labclick, but with isNodataforbb, GetAllBank, bankpage and the bank tab label.
	/// </summary>
	public void bankclick()
	{
		string pin = string.Empty;
		if (!AllApi.allapi.isNodataforbb)
		{
			pin = PlayerPrefs.GetString ("pincode1");
		}
		else
		{
			pin = PlayerPrefs.GetString ("pincodeforchange");
		}

		AllDataHolder.alldata.isstartone = false;
		AllApi.allapi.GetAllBank (pin);
		for (int i = 0; i < alldata.animpagecount; i++) {
			if (alldata.Allanimatedpage[i].GetComponent<Animation> ().clip == alldata.panelcome) {
				alldata.Allanimatedpage[i].GetComponent<Animation> ().clip = alldata.panelback;
				alldata.Allanimatedpage[i].GetComponent<Animation>().Play ();
			} 
		}

		alldata.bankpage.GetComponent<Animation> ().clip = alldata.panelcome;
		alldata.bankpage.GetComponent<Animation> ().Play ();

		alldata.bankbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textselect;
		alldata.medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textnormal;
		alldata.labbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textnormal;

		AllApi.allapi.messagebox.SetActive (true);



		if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
			Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
		}

		Camera.main.GetComponent<AllDataHolder> ().lebtest = false;
		Camera.main.GetComponent<AllDataHolder> ().desiase = false;
	}

	/// <summary>
	/// Same steps as labclick, but with isNodataforcamp, GetAllCamp, medicamppage and the camp tab
	/// label.
	/// </summary>
	public void mediclick()
	{
		string pin = string.Empty;
		if (!AllApi.allapi.isNodataforcamp)
		{
			pin = PlayerPrefs.GetString ("pincode1");
		}
		else
		{
			pin = PlayerPrefs.GetString ("pincodeforchange");
		}
		AllDataHolder.alldata.isstartone = false;
		AllApi.allapi.GetAllCamp (pin);

		for (int i = 0; i < alldata.animpagecount; i++) {
			if (alldata.Allanimatedpage[i].GetComponent<Animation> ().clip == alldata.panelcome) {
				alldata.Allanimatedpage[i].GetComponent<Animation> ().clip = alldata.panelback;
				alldata.Allanimatedpage[i].GetComponent<Animation>().Play ();
			} 
		}

		alldata.medicamppage.GetComponent<Animation> ().clip = alldata.panelcome;
		alldata.medicamppage.GetComponent<Animation> ().Play ();

		alldata.medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textselect;
		alldata.labbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textnormal;
		alldata.bankbtn.transform.GetChild (0).GetComponent<Text> ().material = alldata.textnormal;

		AllApi.allapi.messagebox.SetActive (true);


		if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
			Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
		}

		Camera.main.GetComponent<AllDataHolder> ().lebtest = false;
		Camera.main.GetComponent<AllDataHolder> ().desiase = false;
	}

	public void menuclick()
	{	
		// Direction comes from the menu's current clip: menucome means open, so it closes with
		// menuback, while menuback or menustay opens it with menucome. Any other clip does
		// nothing.
		if (alldata.menupage.GetComponent<Animation> ().clip == alldata.menucome)
		{

			// When closing the menu, the web view is shown again for either catalogue.
			if (Camera.main.GetComponent<AllDataHolder> ().lebtest || Camera.main.GetComponent<AllDataHolder> ().desiase) {
				Camera.main.GetComponent<UniWebDemo> ()._webView.Show ();
			}
			
			alldata.menupage.GetComponent<Animation> ().clip = alldata.menuback;
			alldata.menupage.GetComponent<Animation> ().Play ();


			Debug.Log ("menuback");

		} else if (alldata.menupage.GetComponent<Animation> ().clip == alldata.menuback)
		{
			
			// The web view is hidden while the menu opens, but only if one of the flags is set and
			// the view is active.
			if (Camera.main.GetComponent<AllDataHolder> ().lebtest || Camera.main.GetComponent<AllDataHolder> ().desiase) {
				if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
					Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
				}

			}

			alldata.menupage.GetComponent<Animation> ().clip = alldata.menucome;
			alldata.menupage.GetComponent<Animation> ().Play ();


		
			Debug.Log ("menucome");

		} else if (alldata.menupage.GetComponent<Animation> ().clip == alldata.menustay )
		{

			alldata.menupage.GetComponent<Animation> ().clip = alldata.menucome;
			alldata.menupage.GetComponent<Animation> ().Play ();
			Debug.Log ("menucome");




			if (Camera.main.GetComponent<AllDataHolder> ().lebtest || Camera.main.GetComponent<AllDataHolder> ().desiase) {
				if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
					Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
				}

			}
		}
	}

	private void closenetpage()
	{
		AllApi.allapi.netclosepage.SetActive (false);
		// Stops any further calls scheduled by name for this method, so a repeating Invoke closes
		// the page only once.
		CancelInvoke ("closenetpage");

	}

	public void reotp()
	{

		// Hides the first count pages and then shows nextpage, so nextpage ends active even if it
		// is in that list.
		for (int i = 0; i < alldata.count; i++) {
			alldata.Allpage [i].SetActive (false);	
		}

			nextpage.SetActive (true);

	}

	public void forreRegistation()
	{
		// Only a 10-character entry is stored. Any other length keeps the previously stored
		// number.
		if (alldata.reRegiinput.text.Length==10) {
			alldata.reRegmnostring = alldata.reRegiinput.text;
		}
		
	}

	public void forotherreg()
	{
		// Sends whatever forreRegistation last stored, so that handler has to run first for a new
		// number to be used.
		AllApi.allapi.ReRegister (alldata.reRegmnostring);
		AllApi.isreRegi = true;
		AllApi.allapi.isotpdone = false;
	}

	public void helppage()
	{
		// Toggles the help page: closes it if it is open, otherwise opens it.
		if (alldata.helppage.activeSelf) {

			alldata.helppage.SetActive (false);

		} else {

			alldata.helppage.SetActive (true);
		}

	}

}

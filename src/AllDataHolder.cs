/*
 * Runs the app's screen navigation and form handling from one scene component. Awake caches the
 * page arrays, the menu button positions and a static instance. After that, the button handlers
 * switch panels by giving each page's Animation either the panelcome or the panelback clip, and
 * the clip currently assigned records which panel is open. Form handlers check the input fields
 * and replace spaces with %20. They then pass the values to request methods on AllApi.allapi.
 * Account data is kept in PlayerPrefs under keys such as mobile, pincode1, type and name; the type
 * key decides which menu buttons firstnewsclick shows and where it puts them. Update makes the
 * first escape press back out of the current view and the next one quit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Most public fields are scene references set in the Inspector. The string and bool fields carry
/// form state from the per-field handlers to the submit handlers; for example, nameclick fills
/// namestring and isname, and ForRegistration reads both.
/// </summary>
public class AllDataHolder : MonoBehaviour
{
	/// <summary>
	/// Every entry is deactivated by btnclick, btnclick1, termsclick and firstnewsclick. Its length
	/// is read once into count in Awake, so the array must keep that length afterwards.
	/// </summary>
	public GameObject[] Allpage;
	/// <summary>
	/// These pages are shown and hidden by animation rather than by SetActive. The hide loops find
	/// the open ones by checking whether their assigned clip is panelcome. The length is cached in
	/// animpagecount in Awake, so it must not change later.
	/// </summary>
	public GameObject[] Allanimatedpage;
	public GameObject regipage;
	public GameObject otppage;
	public GameObject reotppage;
	public GameObject helppage;
	public GameObject mainpage;
	public GameObject makeuserbtn;
	public GameObject planmedicampbtn;
	public GameObject makedrbtn;
	public GameObject makelabbtn;
	public GameObject changebtn;
	public GameObject helpbtn;
	public GameObject testinfobtn;
	public GameObject alllabbtn;
	public GameObject allbankbtn;
	public GameObject allcampbtn;
	public GameObject labreqbtn;
	public GameObject drreqbtn;
	public GameObject sendinqlistbtn;
	public GameObject listofinqbtn;
	public Image msgalertimage;
	public Canvas c;
	public RectTransform userbtn;
	public RectTransform lbbtn;
	public RectTransform drbtn;
	public RectTransform campplanbtn;
	public RectTransform changecitybtn;
	public RectTransform helpBtn;
	public RectTransform testinfoBtn;
	/// <summary>
	/// Working copies of the seven menu button positions. firstnewsclick overwrites their y with
	/// one of the posup values and writes them back to the buttons, so a copy can keep a y from an
	/// earlier call.
	/// </summary>
	public Vector3 pos1;
	public Vector3 pos2;
	public Vector3 pos3;
	public Vector3 pos4;
	public Vector3 pos5;
	public Vector3 pos6;
	public Vector3 pos7;
	/// <summary>
	/// Original y of each menu button, captured once in Awake and not changed in this class. Every
	/// layout in firstnewsclick is therefore built from the starting slots, not from a previous
	/// rearrangement.
	/// </summary>
	public float posup_1;
	public float posup_2;
	public float posup_3;
	public float posup_4;
	public float posup_5;
	public float posup_6;
	public float posup_7;
	/// <summary>
	/// panelcome is assigned to a page when it is brought in and panelback when it is sent out.
	/// Because the clip stays assigned after playing, it also records whether that page is
	/// currently in.
	/// </summary>
	public AnimationClip panelcome;
	public AnimationClip panelback;
	public AnimationClip menucome;
	public AnimationClip menuback;
	public AnimationClip menustay;
	/// <summary>
	/// textselect marks the highlighted tab label among labbtn, bankbtn and medicampbtn; textnormal
	/// is put back on the others when another view opens.
	/// </summary>
	public Material textnormal;
	public Material textselect;
	public InputField nameinput;
	public InputField mnoinput;
	public InputField pincodeinput;
	/// <summary>
	/// Holds the name with spaces replaced by %20 once nameclick accepts it; ForRegistration sends
	/// this encoded form.
	/// </summary>
	public string namestring;
	public string mnostring;
	public string pincodestring;
	public GameObject labpage;
	public GameObject bankpage;
	public GameObject medicamppage;
	public GameObject menupage;
	public GameObject profilepage;
	public GameObject newspage;
	public GameObject changcitypage;
	public GameObject regilabpage;
	public GameObject regidrpage;
	public GameObject labprofile;
	public GameObject drprofile;
	public GameObject drpageforlab;
	public GameObject drpageforbb;
	public GameObject bbpenal;
	public GameObject l_requestpage;
	public GameObject dr_request;
	public GameObject messagepage;
	public GameObject addcamppage;
	public GameObject sendinqpage;
	public GameObject testinfopage;
	public GameObject labtestlistpage;
	public GameObject dieasetestlistpage;
	public Button labbtn;
	public Button bankbtn;
	public Button medicampbtn;
	/// <summary>
	/// Set only to true in this class, by nameclick, mobileclick and pincodeclick respectively.
	/// They record that each field was accepted at least once, and ForRegistration needs all three.
	/// </summary>
	public bool isname;
	public bool isno;
	public bool ispin;
	public InputField P_name;
	public InputField P_address;
	public InputField P_bgroup;
	public InputField P_email;
	public string nametext;
	public string nostring;
	public string pincodetext;
	public string addressstring;
	public string bgroupsring;
	public string emailstring;
	public Text notext;
	public Text pintext;
	public InputField changeInputfile;
	public InputField labname;
	public InputField labaddress;
	public bool islabdone;
	public Button typebtn;
	public Button labtypebtn;
	public Button bbbtn;
	public Button bothbtn;
	/// <summary>
	/// Account type sent by forRegLab. It stays User until one of the take...text handlers copies
	/// an option label into it, and forRegDr sets it to Doctor.
	/// </summary>
	public string typestring = "User";
	public string labnamestring;
	public string labaddstring;
	public InputField clinicname;
	public InputField clinicaddress;
	public string clininamestring;
	public string clinicaddressstring;
	public InputField l_name;
	public InputField l_ownername;
	public InputField l_address;
	public string l_namestring;
	public string l_ownernamestring;
	public string l_addstring;
	public Text l_no;
	public Text l_pincode;
	public InputField c_name;
	public InputField c_ownername;
	public InputField c_degree;
	public string c_namestring;
	public string c_ownernamestring;
	public string c_degreestring;
	public Text c_no;
	public Text c_pincode;
	public InputField petientname;
	public InputField petientdisc;
	public InputField petientage;
	public InputField bbpetientname;
	public InputField bbpetientdisc;
	public InputField bbpetientage;
	public string petiname;
	public string petidisc;
	public string petiage;
	public string bbpetiname;
	public string bbpetidisc;
	public string bbpetiage;
	public InputField campname;
	public InputField campownername;
	public InputField camppincode;
	public InputField campmobileno;
	public InputField campstartdate;
	public InputField campenddate;
	public InputField campdiscription;
	public InputField campaddr;
	public string campnametext;
	public string campownertext;
	public string camppincodetext;
	public string campmobiletext;
	public string campstartdatetext;
	public string campenddatetext;
	public string campdisctext;
	public string campaddrtext;
	public InputField reRegiinput;
	public string reRegmnostring;
	public InputField otpinput;
	/// <summary>
	/// Filled by Getoptno. It keeps its previous value whenever the entry is not exactly four
	/// characters long.
	/// </summary>
	public int otpno;
	public Toggle termstoggle;
	/// <summary>
	/// Mirror of termstoggle.isOn kept by termstoggleclick; termsclick moves on only when it is
	/// true.
	/// </summary>
	public bool istermstoggle;
	public bool iscity;
	public GameObject netclosepage;
	public	GameObject messagebox;
	public	GameObject panel;
	/// <summary>
	/// Assigned in Awake, so it is null before this component wakes. If several instances exist, it
	/// points at the last one to wake.
	/// </summary>
	public static AllDataHolder alldata;

	/// <summary>
	/// Cached lengths of Allpage and Allanimatedpage. Every loop in this class uses these counts
	/// instead of reading the array lengths again.
	/// </summary>
	public int count;
	public int animpagecount;
	/// <summary>
	/// Starts true; Labreq, DrReq, msgclick and forsendinqlist set it to false.
	/// </summary>
	public bool isstartone = true;
	bool isshowpen;
	/// <summary>
	/// Escape state for Update: 0 means the next press backs out of the current view, and 1 means
	/// the next press quits. Within this class, only Awake and the quit branch reset it to 0.
	/// </summary>
	public int espno;
	public bool isagainregi;
	/// <summary>
	/// True after an account type is picked from the option panel. forRegLab requires it, and
	/// forRegDr and makemeuserclick clear it.
	/// </summary>
	public bool istaketype;
	/// <summary>
	/// These two flags record which web catalog list was opened last. labtestclick sets lebtest and
	/// diseasetestclick sets desiase; Awake, msgclick and forlistofinq clear both.
	/// </summary>
	public bool lebtest;
	public bool desiase;
	/// <summary>
	/// Caches the page counts and the original menu button positions once. The handlers rely on
	/// these cached values rather than reading the arrays or transforms again.
	/// </summary>
	void Awake ()
	{
		lebtest = false;
		desiase = false;
		alldata = this;
		count = Allpage.Length;
		animpagecount = Allanimatedpage.Length;
		pos1 = userbtn.localPosition;
		pos2 = lbbtn.localPosition;
		pos3 = drbtn.localPosition;
		pos4 = campplanbtn.localPosition;
		pos5 = changecitybtn.localPosition;
		pos6 = helpBtn.localPosition;
		pos7 = testinfoBtn.localPosition;
		// Only the y of each slot is kept separately. firstnewsclick moves buttons up and down by
		// swapping these heights, and x and z stay as cached.
		posup_1 = pos1.y;
		posup_2 = pos2.y;
		posup_3 = pos3.y;
		posup_4 = pos4.y;
		posup_5 = pos5.y;
		posup_6 = pos6.y;
		posup_7 = pos7.y;
		espno = 0;
	}

	/// <summary>
	/// Polls the escape key every frame; in Unity the Android back button also reports as escape.
	/// </summary>
	void Update ()
	{
		if (Input.GetKeyDown ("escape")) {
			if (espno == 0) {

				// The OTP screen is handled first and returns early, so the panel-closing steps
				// below do not run for it. isagainregi chooses whether going back leads to the
				// re-registration OTP page or to the registration page.
				if (otppage.activeSelf) {
					if (isagainregi) {
						reotppage.SetActive (true);
						otppage.SetActive (false);
					} else {
						otppage.SetActive (false);
						regipage.SetActive (true);
					}
					espno = 1;
					return;
				}
				// Sends back out every animated page whose clip is panelcome, then plays menustay
				// on the menu.
				for (int i = 0; i < animpagecount; i++) {
					if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
						Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
						Allanimatedpage [i].GetComponent<Animation> ().Play ();

					}

				
				}
				menupage.GetComponent<Animation> ().clip = menustay;
				menupage.GetComponent<Animation> ().Play ();
				// Only the first open detail page in this order is closed per press: lab, blood
				// bank, camp, news, then message.
				if (AllApi.allapi.labdetail.activeSelf) {
					AllApi.allapi.labdetail.SetActive (false);
				}
				else if (AllApi.allapi.bbdetail.activeSelf) {
					AllApi.allapi.bbdetail.SetActive (false);
				}

				else if (AllApi.allapi.campdetail.activeSelf) {
					AllApi.allapi.campdetail.SetActive (false);
				}

				else if (AllApi.allapi.newsdetailpage.activeSelf) {
					AllApi.allapi.newsdetailpage.SetActive (false);
				} else if (AllApi.allapi.msgdetailpage.activeSelf) {
					AllApi.allapi.msgdetailpage.SetActive (false);
				}
				// The next escape press now quits. Application.Quit has no effect in the Unity
				// Editor, but espno is still reset to 0.
				espno = 1;
			} else {
				espno = 0;
				Application.Quit ();
			}

	
		}

	}




	/// <summary>
	/// Hides every page in Allpage first and then activates showpage.show1.nextpage. Because of
	/// that order, the target ends up active even when it is also one of the pages in Allpage.
	/// </summary>
	public void btnclick ()
	{
		for (int i = 0; i < count; i++) {
			Allpage [i].SetActive (false);
		}
		showpage.show1.nextpage.SetActive (true);

	}

	/// <summary>
	/// Same steps as btnclick: all pages off, then the target from showpage.show1 on.
	/// </summary>
	public void btnclick1 ()
	{
		for (int i = 0; i < count; i++) {
			Allpage [i].SetActive (false);
		}

		showpage.show1.nextpage.SetActive (true);

	}

	/// <summary>
	/// Parses the entry only when it has exactly four characters. int.Parse throws FormatException
	/// if those characters are not a valid integer, and for any other length otpno keeps its old
	/// value.
	/// </summary>
	public void Getoptno ()
	{
		if (otpinput.text.Length == 4) {
			otpno = int.Parse (otpinput.text);
		}

	}

	/// <summary>
	/// An empty field leaves namestring and isname as they were. Each space becomes %20, so first
	/// last is stored as first%20last.
	/// </summary>
	public void nameclick ()
	{
		if (nameinput.text.Length != 0) {
			namestring = nameinput.text.Replace (" ", "%20");
			print (namestring);
			isname = true;
		}
	}

	/// <summary>
	/// Accepts any non-empty text as the mobile number, with no length check and no encoding.
	/// </summary>
	public void mobileclick ()
	{
		if (mnoinput.text.Length != 0) {
			
			mnostring = mnoinput.text;

			print (mnostring);
			isno = true;

		}
	}

	/// <summary>
	/// Requires exactly six characters, so 12345 and 1234567 are both ignored; the characters are
	/// not checked to be digits.
	/// </summary>
	public void pincodeclick ()
	{
		if (pincodeinput.text.Length == 6) {
			pincodestring = pincodeinput.text;
			
			ispin = true;

		}
	}

	/// <summary>
	/// All three patient fields must be non-empty. Spaces are encoded in all three, and newlines
	/// are removed afterwards from the description only. So fever, a newline and then since two
	/// days becomes feversince%20two%20days. The results are kept in petiname, petiage and
	/// petidisc.
	/// </summary>
	public void Drbtnclick ()
	{
		if (petientname.text.Length > 0 && petientage.text.Length > 0 && petientdisc.text.Length > 0) {
			petiname = petientname.text;

			petidisc = petientdisc.text;
			petiage = petientage.text;
			petiname = petiname.Replace (" ", "%20");
			petiage = petiage.Replace (" ", "%20");
			petidisc = petidisc.Replace (" ", "%20");
			petidisc = petidisc.Replace ("\n", string.Empty);
		} else {
			// The message banner hides child 2 of netclosepage, puts the text in child 3, and
			// schedules closenetpage 1.5 seconds later.
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Complete All the fields";
			Invoke ("closenetpage", 1.5f);


		}
	}

	/// <summary>
	/// Applies the same checks and encoding as Drbtnclick to the blood-bank fields. On success it
	/// also shows AllApi.allapi.bbyesnopage.
	/// </summary>
	public void bbDrbtnclick ()
	{
		if (bbpetientname.text.Length > 0 && bbpetientage.text.Length > 0 && bbpetientdisc.text.Length > 0) {
			bbpetiname = bbpetientname.text;

			bbpetidisc = bbpetientdisc.text;
			bbpetiage = bbpetientage.text;
			print (bbpetiage);
			bbpetiname = bbpetiname.Replace (" ", "%20");
			bbpetiage = bbpetiage.Replace (" ", "%20");
			print (bbpetiage);
			bbpetidisc = bbpetidisc.Replace (" ", "%20");
			bbpetidisc = bbpetidisc.Replace ("\n", string.Empty);
			AllApi.allapi.bbyesnopage.SetActive (true);

								
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Complete All the fields";
			Invoke ("closenetpage", 1.5f);

		}
	}

	/// <summary>
	/// Each take...text handler copies the label of its option button, read from the button's first
	/// child Text, into typestring and onto typebtn's label. The value sent later therefore matches
	/// the visible wording exactly.
	/// </summary>
	public void takelabtext ()
	{

		typestring = labtypebtn.transform.GetChild (0).GetComponent<Text> ().text;
		typebtn.transform.GetChild (0).GetComponent<Text> ().text = typestring;
		panel.SetActive (false);
		istaketype =true;
	}

	/// <summary>
	/// Blood-bank option; its steps are the same as in takelabtext.
	/// </summary>
	public void takebbtext ()
	{
		typestring = bbbtn.transform.GetChild (0).GetComponent<Text> ().text;
		typebtn.transform.GetChild (0).GetComponent<Text> ().text = typestring;
		panel.SetActive (false);
		istaketype =true;
	}

	/// <summary>
	/// Option for both lab and blood bank; its steps are the same as in takelabtext.
	/// </summary>
	public void takebothtext ()
	{
		typestring = bothbtn.transform.GetChild (0).GetComponent<Text> ().text;
		typebtn.transform.GetChild (0).GetComponent<Text> ().text = typestring;
		panel.SetActive (false);
		istaketype =true;

	}

	/// <summary>
	/// Needs all three acceptance flags. On success, the already-encoded name, mobile and pincode
	/// go to AllApi.allapi.Getdata, and the message box shows Loading...; this class does not close
	/// that box.
	/// </summary>
	public void ForRegistration ()
	{
		
		if (isname && isno && ispin) {

			AllApi.allapi.Getdata (namestring, mnostring, pincodestring);

			messagebox.SetActive (true);
			messagebox.transform.GetChild (3).GetComponent<Text> ().text = "Loading...";
					
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Complete All the fields";
			Invoke ("closenetpage", 1.5f);

		}
	}

	/// <summary>
	/// Keeps istermstoggle equal to the toggle's current state, whichever way it changes.
	/// </summary>
	public void termstoggleclick ()
	{
		if (termstoggle.isOn) {
			istermstoggle = true;

		} else {
			istermstoggle = false;
		}
	}

	/// <summary>
	/// Reads the stored pincode1. PlayerPrefs.GetString returns an empty string when the key is
	/// missing, and that value is passed to Getnewsimage unchanged.
	/// </summary>
	public void termsclick ()
	{
		if (istermstoggle) {
			for (int i = 0; i < count; i++) {
				Allpage [i].SetActive (false);
			}

			string pincode = PlayerPrefs.GetString ("pincode1");
			print (pincode);
			AllApi.allapi.Getnewsimage (pincode);
			showpage.show1.nextpage.SetActive (true);

		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please Click on 'I Agree' to go for next page.";
			Invoke ("closenetpage", 1.5f);
		}


	}

	/// <summary>
	/// Requests the news images again for the stored pincode without changing any page.
	/// </summary>
	public void showagain ()
	{
		string pincode = PlayerPrefs.GetString ("pincode1");


		AllApi.allapi.Getnewsimage (pincode);
	}

	/// <summary>
	/// The DeleteAll call at the end removes every PlayerPrefs key, including the ones deleted one
	/// by one above and any others. AllApi.islogin is cleared, and no page is changed here.
	/// </summary>
	public void logout ()
	{
		PlayerPrefs.DeleteKey ("name");
		PlayerPrefs.DeleteKey ("mobile");
		PlayerPrefs.DeleteKey ("pincode1");
		PlayerPrefs.DeleteKey ("type");

		PlayerPrefs.DeleteKey ("fname");
		PlayerPrefs.DeleteKey ("cliname");
		PlayerPrefs.DeleteKey ("cliadd");

		PlayerPrefs.DeleteKey ("lbname");
		PlayerPrefs.DeleteKey ("lbadd");
		PlayerPrefs.DeleteKey ("ddegree");
		PlayerPrefs.DeleteKey ("uemail");
		PlayerPrefs.DeleteKey ("ubggroup");
		PlayerPrefs.DeleteKey ("uadd");
		PlayerPrefs.DeleteKey ("eachmsgid1");
		PlayerPrefs.DeleteKey ("eachdrmsgid1");
		PlayerPrefs.DeleteKey ("eachbbmsgid1");
		AllApi.islogin = false;
		PlayerPrefs.DeleteAll ();
	}


	/// <summary>
	/// Builds the main screen for the stored account type: it hides all pages, pushes out the camp
	/// and bank pages if they were in, shows or hides menu buttons, moves buttons into the free
	/// slots and starts the data requests for that type.
	/// </summary>
	public void firstnewsclick ()
	{
		string pincode = PlayerPrefs.GetString ("pincode1");
		for (int i = 0; i < count; i++) {
			Allpage [i].SetActive (false);
		}
		// Resets the camp and bank tabs to textnormal so that, for User and Doctor, only the lab
		// tab ends up highlighted.
		if (medicamppage.GetComponent<Animation> ().clip == panelcome) {
			medicamppage.GetComponent<Animation> ().clip = panelback;
			medicamppage.GetComponent<Animation> ().Play ();

		}
		if (bankpage.GetComponent<Animation> ().clip == panelcome) {
			bankpage.GetComponent<Animation> ().clip = panelback;
			bankpage.GetComponent<Animation> ().Play ();

		}
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		string type = PlayerPrefs.GetString ("type");
		// User layout: the test info button takes posup_1, the user button's original slot,
		// because the user button is hidden for this type. Help takes posup_4, the slot of the
		// hidden camp plan button.
		if (type == "User") {
			makelabbtn.SetActive (true);
			makedrbtn.SetActive (true);
			makeuserbtn.SetActive (false);
			changebtn.SetActive (true);
			planmedicampbtn.SetActive (false);
			labreqbtn.SetActive (false);
			drreqbtn.SetActive (false);
			alllabbtn.SetActive (true);
			allbankbtn.SetActive (true);
			allcampbtn.SetActive (true);
			sendinqlistbtn.SetActive (false);
			listofinqbtn.SetActive (false);
			pos3.y = posup_3;
			pos6.y = posup_4;
			pos7.y = posup_1;
			drbtn.localPosition = pos3;
			testinfoBtn.localPosition = pos7;
			helpBtn.localPosition = pos6;
			AllApi.allapi.GetallLab (pincode);

			AllApi.allapi.GetAllBank (pincode);
			AllApi.allapi.GetAllCamp (pincode);
			labpage.GetComponent<Animation> ().clip = panelcome;
			labpage.GetComponent<Animation> ().Play ();

			labbtn.transform.GetChild (0).GetComponent<Text> ().material = textselect;


		} else if (type == "Laboratory" || type == "Blood-Bank" || type == "Both") {
			makeuserbtn.SetActive (true);
			makedrbtn.SetActive (true);
			planmedicampbtn.SetActive (false);
			makelabbtn.SetActive (false);
			changebtn.SetActive (false);
			pos1.y = posup_2;
			pos3.y = posup_5;
			pos6.y = posup_1;
			pos7.y = posup_3;
			userbtn.localPosition = pos1;
			drbtn.localPosition = pos3;
			helpBtn.localPosition = pos6;
			testinfoBtn.localPosition = pos7;
			labreqbtn.SetActive (false);
			drreqbtn.SetActive (false);
			alllabbtn.SetActive (true);
			allbankbtn.SetActive (true);
			allcampbtn.SetActive (true);
			sendinqlistbtn.SetActive (false);
			listofinqbtn.SetActive (true);
			string mobileno = PlayerPrefs.GetString ("mobile");

			AllApi.allapi.labrequest (mobileno, "User");

			AllApi.allapi.drRequest (mobileno, "Doctor");

		} else if (type == "Doctor") {
			makeuserbtn.SetActive (true);
			makelabbtn.SetActive (true);
			planmedicampbtn.SetActive (true);
			makedrbtn.SetActive (false);
			changebtn.SetActive (true);
			pos4.y = posup_1;
			pos1.y = posup_3;
			pos6.y = posup_7;
			pos7.y = posup_4;
			userbtn.localPosition = pos1;
			drbtn.localPosition = pos3;
			campplanbtn.localPosition = pos4;
			helpBtn.localPosition = pos6;
			testinfoBtn.localPosition = pos7;
			labreqbtn.SetActive (false);
			drreqbtn.SetActive (false);
			alllabbtn.SetActive (true);
			allbankbtn.SetActive (true);
			allcampbtn.SetActive (true);
			sendinqlistbtn.SetActive (true);
			listofinqbtn.SetActive (false);

			AllApi.allapi.GetallLab (pincode);

			AllApi.allapi.GetAllBank (pincode);

			AllApi.allapi.GetAllCamp (pincode);

			labpage.GetComponent<Animation> ().clip = panelcome;
			labpage.GetComponent<Animation> ().Play ();

			labbtn.transform.GetChild (0).GetComponent<Text> ().material = textselect;

		}

		// Runs for every type, including a missing or unknown one; in that case no button is
		// rearranged and nothing is fetched.
		mainpage.SetActive (true);
		AllApi.islogin = true;


	}

	public void closepage ()
	{
		netclosepage.SetActive (false);
	}

	/// <summary>
	/// Fills the user, lab and doctor profile forms from PlayerPrefs whatever the type, then
	/// animates in only the panel for the stored type. Only the name has %20 turned back into
	/// spaces; the other stored strings are shown as saved.
	/// </summary>
	public void profileclick ()
	{
		string mobileno = PlayerPrefs.GetString ("mobile");
		string pincode = PlayerPrefs.GetString ("pincode1");
		string type = PlayerPrefs.GetString ("type");
		string name = PlayerPrefs.GetString ("name");
		string cliname = PlayerPrefs.GetString ("cliname");
		string cliadd = PlayerPrefs.GetString ("cliadd");
		string labname = PlayerPrefs.GetString ("lbname");
		string labadd = PlayerPrefs.GetString ("lbadd");
		string deg = PlayerPrefs.GetString ("ddegree");
		string uemailadd = PlayerPrefs.GetString ("uemail");
		string ubg = PlayerPrefs.GetString ("ubggroup");
		string uadd = PlayerPrefs.GetString ("uadd");
		name = name.Replace ("%20", " ");
		notext.text = mobileno;
		pintext.text = pincode;
		l_no.text = mobileno;
		l_pincode.text = pincode;
		c_no.text = mobileno;
		c_pincode.text = pincode;
		P_name.text = name;
		l_ownername.text = name;
		c_ownername.text = name;
		c_name.text = cliname;
		l_name.text = labname;
		l_address.text = labadd;
		c_degree.text = deg;
		P_bgroup.text = ubg;
		P_email.text = uemailadd;
		P_address.text = uadd;
		// Closes the test list pages and the test detail page if open, as the other menu handlers
		// in this class also do.
		if (labtestlistpage.activeSelf) {
			labtestlistpage.SetActive (false);
		}
		if (dieasetestlistpage.activeSelf) {
			dieasetestlistpage.SetActive (false);
		}
		if (AllApi.allapi.testdetailpage.activeSelf) {
			AllApi.allapi.testdetailpage.SetActive (false);
		}

		// Each branch plays menuback on the menu, sends open pages out and resets all three tabs.
		// An unrecognised type still fills the forms but plays no animation.
		if (type == "User") {
			menupage.GetComponent<Animation> ().clip = menuback;
			menupage.GetComponent<Animation> ().Play ();
			for (int i = 0; i < animpagecount; i++) {
				if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
					Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
					Allanimatedpage [i].GetComponent<Animation> ().Play ();

				}

			}

	
			profilepage.GetComponent<Animation> ().clip = panelcome;
			profilepage.GetComponent<Animation> ().Play ();

			labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;

		} else if (type == "Laboratory" || type == "Blood-Bank" || type == "Both") {
			menupage.GetComponent<Animation> ().clip = menuback;
			menupage.GetComponent<Animation> ().Play ();
			for (int i = 0; i < animpagecount; i++) {
				if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
					Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
					Allanimatedpage [i].GetComponent<Animation> ().Play ();

				}

			}

			labprofile.GetComponent<Animation> ().clip = panelcome;
			labprofile.GetComponent<Animation> ().Play ();

			labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;

		} else if (type == "Doctor") {
			// Only the doctor branch also deactivates helppage.
			helppage.SetActive (false);
			menupage.GetComponent<Animation> ().clip = menuback;
			menupage.GetComponent<Animation> ().Play ();
			for (int i = 0; i < animpagecount; i++) {
				if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
					Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
					Allanimatedpage [i].GetComponent<Animation> ().Play ();

				}

			}

			drprofile.GetComponent<Animation> ().clip = panelcome;
			drprofile.GetComponent<Animation> ().Play ();

			labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		}
	}

	/// <summary>
	/// The address is the only required field. Empty name, blood group and email fields do not
	/// block the request.
	/// </summary>
	public void userprofileclick ()
	{
		if (P_address.text.Length != 0) {
			string mobileno = PlayerPrefs.GetString ("mobile");
			string pincode = PlayerPrefs.GetString ("pincode1");
			string name = PlayerPrefs.GetString ("name");
			string firstname = string.Empty;
			// An empty name field keeps the saved name.
			if (P_name.text.Length != 0) {
				firstname = P_name.text;
				PlayerPrefs.SetString ("name", firstname);
			} else {
				firstname = name;
			}
			firstname = firstname.Replace (" ", "%20");
			addressstring = P_address.text;
			print (P_address.text);
			// Raw values are written to PlayerPrefs before encoding, so profileclick later shows
			// them with real spaces; only the copies sent to AllApi.allapi.profile are encoded.
			PlayerPrefs.SetString ("uadd", addressstring);
			addressstring = addressstring.Replace (" ", "%20");
			addressstring = addressstring.Replace ("\n", string.Empty);
			// An empty blood group or email is sent as an empty string and leaves the saved value
			// untouched.
			if (P_bgroup.text.Length != 0) {
				bgroupsring = P_bgroup.text;
				PlayerPrefs.SetString ("ubggroup", bgroupsring);
				bgroupsring = bgroupsring.Replace (" ", "%20");
			} else {
				bgroupsring = P_bgroup.text;
			}
			if (P_email.text.Length != 0) {
				emailstring = P_email.text;
				print (emailstring);
				PlayerPrefs.SetString ("uemail", emailstring);
				emailstring = emailstring.Replace (" ", "%20");
			} else {
				emailstring = P_email.text;
			}
			AllApi.allapi.profile (firstname, mobileno, pincode, addressstring, bgroupsring, emailstring);
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please enter value all the fields";
			Invoke ("closenetpage", 2.5f);
		}

	}

	/// <summary>
	/// Requires an address and an owner name; the lab name may be empty and is sent encoded as it
	/// is. Unlike userprofileclick, this handler writes nothing to PlayerPrefs.
	/// </summary>
	public void labprofileclick ()
	{
		if (l_address.text.Length > 0 && l_ownername.text.Length > 0) {
			string mobileno = PlayerPrefs.GetString ("mobile");
			string name = PlayerPrefs.GetString ("name");
			if (l_ownername.textComponent.text != null) {
				l_ownernamestring = l_ownername.text;
			} else {
				l_ownernamestring = name;
			}

			string labname = l_name.text;
			labname = labname.Replace (" ", "%20");
			addressstring = l_address.text;
			addressstring = addressstring.Replace (" ", "%20");
			// Newlines are removed after spaces are encoded, so a two-line address is joined with
			// no separator.
			addressstring = addressstring.Replace ("\n", string.Empty);
			l_ownernamestring = l_ownername.text;
			l_ownernamestring = l_ownernamestring.Replace (" ", "%20");
			AllApi.allapi.addlabprofile (labname, mobileno, addressstring, l_ownernamestring);
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please enter value all the fields";
			Invoke ("closenetpage", 2.5f);
		}
	}

	/// <summary>
	/// Only the degree is required. An empty owner field falls back to the saved name, and the
	/// clinic name is sent even when it is empty.
	/// </summary>
	public void drprofileclick ()
	{
		if (c_degree.text.Length > 0) {
			
			string mobileno = PlayerPrefs.GetString ("mobile");
			string name = PlayerPrefs.GetString ("name");
			c_namestring = c_name.text;
			c_name.text = c_namestring;
			c_namestring = c_namestring.Replace (" ", "%20");
			if (c_ownername.text.Length != 0) {
				c_ownernamestring = c_ownername.text;
			} else {
				c_ownernamestring = name;
			}
			if (c_degree.text.Length != 0) {
				c_degreestring = c_degree.text;
				// The degree is the only value this handler saves back to PlayerPrefs, under
				// ddegree, before encoding.
				PlayerPrefs.SetString ("ddegree", c_degreestring);
				c_degreestring = c_degreestring.Replace (" ", "%20");
			}
			c_ownernamestring = c_ownernamestring.Replace (" ", "%20");
			AllApi.allapi.addDrprofile (c_namestring, mobileno, c_ownernamestring, c_degreestring);
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please enter Doctor's Degree";
			Invoke ("closenetpage", 2.5f);
		}

	}

	/// <summary>
	/// Requests the news for the stored pincode and then swaps panels: the menu goes out with
	/// menuback, any open animated page goes out, and the news page comes in. All three tab labels
	/// go back to normal, and the test overlays are closed.
	/// </summary>
	public void newsclick ()
	{
		string pincode = PlayerPrefs.GetString ("pincode1");
		AllApi.allapi.Getallnews (pincode);
		menupage.GetComponent<Animation> ().clip = menuback;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		newspage.GetComponent<Animation> ().clip = panelcome;
		newspage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		if (labtestlistpage.activeSelf) {
			labtestlistpage.SetActive (false);
		}
		if (dieasetestlistpage.activeSelf) {
			dieasetestlistpage.SetActive (false);
		}
		if (AllApi.allapi.testdetailpage.activeSelf) {
			AllApi.allapi.testdetailpage.SetActive (false);
		}
	}

	/// <summary>
	/// Does the same panel swap as newsclick without a request, bringing in the change-city page.
	/// The new pincode is submitted later by forchangecity.
	/// </summary>
	public void changecityclick ()
	{
		menupage.GetComponent<Animation> ().clip = menuback;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		changcitypage.GetComponent<Animation> ().clip = panelcome;
		changcitypage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		if (labtestlistpage.activeSelf) {
			labtestlistpage.SetActive (false);
		}
		if (dieasetestlistpage.activeSelf) {
			dieasetestlistpage.SetActive (false);
		}
		if (AllApi.allapi.testdetailpage.activeSelf) {
			AllApi.allapi.testdetailpage.SetActive (false);
		}
	}

	public void forchangecity ()
	{
		// Exactly six characters are required, and the text goes to AllApi.allapi.changecity
		// without encoding.
		if (changeInputfile.text.Length == 6) {
			AllApi.allapi.changecity (changeInputfile.text);

		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Enter Complete Pincode";
			Invoke ("closenetpage", 1.5f);
		}
	}

	/// <summary>
	/// Toggles the account-type option panel; each take...text handler also closes it after a
	/// choice.
	/// </summary>
	public void showpanel ()
	{
		if (panel.activeSelf) {
			panel.SetActive (false);
		} else {
			panel.SetActive (true);
		}
	}

	/// <summary>
	/// Brings in the lab registration page with the same panel swap as changecityclick.
	/// </summary>
	public void reglabclick ()
	{
		menupage.GetComponent<Animation> ().clip = menuback;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		regilabpage.GetComponent<Animation> ().clip = panelcome;
		regilabpage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		if (labtestlistpage.activeSelf) {
			labtestlistpage.SetActive (false);
		}
		if (dieasetestlistpage.activeSelf) {
			dieasetestlistpage.SetActive (false);
		}
		if (AllApi.allapi.testdetailpage.activeSelf) {
			AllApi.allapi.testdetailpage.SetActive (false);
		}
	}

	/// <summary>
	/// Requires a lab name, an address and a picked type (istaketype). It saves the raw name and
	/// address to PlayerPrefs and into the lab profile form. Encoded copies are then sent with the
	/// encoded saved owner name, the stored mobile number and the stored pincode.
	/// </summary>
	public void forRegLab ()
	{
		if ( labaddress.text.Length > 0 && labname.text.Length > 0 && istaketype) {
			string name = PlayerPrefs.GetString ("name");
			string mobileno = PlayerPrefs.GetString ("mobile");
			string pin = PlayerPrefs.GetString ("pincode1");
			labaddstring = labaddress.text;
			PlayerPrefs.SetString ("lbadd", labaddstring);
			print (labaddstring);
			l_address.text = labaddstring;
			labaddstring = labaddstring.Replace (" ", "%20");
			labaddstring = labaddstring.Replace ("\n", string.Empty);
			labnamestring = labname.text;
			PlayerPrefs.SetString ("lbname", labnamestring);
			print (labnamestring);
			// The lab name is written to the Text on child 1 of l_name, not to l_name.text.
			l_name.transform.GetChild (1).GetComponent<Text> ().text = labnamestring;
			labnamestring = labnamestring.Replace (" ", "%20");
			name = name.Replace (" ", "%20");
			print (name);
			print (typestring);
			AllApi.allapi.registerlab (name, mobileno, pin, labnamestring, labaddstring, typestring);
		
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please enter value all the fields";
			Invoke ("closenetpage", 2.5f);
		}
	}

	/// <summary>
	/// Brings in the doctor registration page; unlike reglabclick, it plays menustay on the menu.
	/// </summary>
	public void regdrclick ()
	{
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		regidrpage.GetComponent<Animation> ().clip = panelcome;
		regidrpage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		if (labtestlistpage.activeSelf) {
			labtestlistpage.SetActive (false);
		}
		if (dieasetestlistpage.activeSelf) {
			dieasetestlistpage.SetActive (false);
		}
		if (AllApi.allapi.testdetailpage.activeSelf) {
			AllApi.allapi.testdetailpage.SetActive (false);
		}
	}

	/// <summary>
	/// Only the clinic address is required; the clinic name may be empty. The raw address and name
	/// are saved to PlayerPrefs before encoding.
	/// </summary>
	public void forRegDr ()
	{
		if (clinicaddress.text.Length > 0) {
			string name = PlayerPrefs.GetString ("name");
			string mobileno = PlayerPrefs.GetString ("mobile");
			string pin = PlayerPrefs.GetString ("pincode1");
			name = name.Replace (" ", "%20");
			clinicaddressstring = clinicaddress.text;
			PlayerPrefs.SetString ("cliadd", clinicaddressstring);
			clinicaddressstring = clinicaddressstring.Replace (" ", "%20");

			clinicaddressstring = clinicaddressstring.Replace ("\n", string.Empty);
			clininamestring = clinicname.text;
			c_name.textComponent.text = clininamestring;
			PlayerPrefs.SetString ("cliname", clininamestring);
			clininamestring = clininamestring.Replace (" ", "%20");

			// The type is fixed to Doctor, overwriting any value picked in the option panel.
			typestring = "Doctor";
			AllApi.allapi.registerdr (name, mobileno, pin, clininamestring, clinicaddressstring, typestring);

		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please enter value addressfield";
			Invoke ("closenetpage", 2.5f);
		}
		// Runs whether or not the request was sent, so a type must be picked again before
		// forRegLab can pass.
		istaketype = false;
	}

	/// <summary>
	/// Sends the stored mobile number to AllApi.allapi.makeuser, then closes open panels and resets
	/// the tabs. No new panel is brought in.
	/// </summary>
	public void makemeuserclick ()
	{
		string mobileno = PlayerPrefs.GetString ("mobile");
		AllApi.allapi.makeuser (mobileno);
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		istaketype = false;
	}

	/// <summary>
	/// Fetches the user requests for the stored mobile number and brings in l_requestpage.
	/// </summary>
	public void Labreq ()
	{
		string mobileno = PlayerPrefs.GetString ("mobile");

		AllApi.allapi.labrequest (mobileno, "User");
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		l_requestpage.GetComponent<Animation> ().clip = panelcome;
		l_requestpage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		isstartone = false;
	}

	/// <summary>
	/// Fetches the doctor requests for the stored mobile number and brings in dr_request.
	/// </summary>
	public void DrReq ()
	{
		string mobileno = PlayerPrefs.GetString ("mobile");

		AllApi.allapi.drRequest (mobileno, "Doctor");
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		dr_request.GetComponent<Animation> ().clip = panelcome;
		dr_request.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		isstartone = false;
	}

	/// <summary>
	/// Requests messages for the stored pincode and type and brings in the message page.
	/// Camera.main must carry a UniWebDemo, and its web view is hidden only when it is active and
	/// enabled.
	/// </summary>
	public void msgclick ()
	{
		string pincode = PlayerPrefs.GetString ("pincode1");
		string type = PlayerPrefs.GetString ("type");
		AllApi.allapi.showmessge (pincode, type);
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		messagepage.GetComponent<Animation> ().clip = panelcome;
		messagepage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		isstartone = false;
		if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
			Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
		}
		lebtest = false;
		desiase = false;
	}

	/// <summary>
	/// Brings in the add-camp page. Tab labels and test overlays are left as they are.
	/// </summary>
	public void medicampadd ()
	{
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		addcamppage.GetComponent<Animation> ().clip = panelcome;
		addcamppage.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Requires a name, an owner, start and end dates, a six-character pincode and a ten-character
	/// mobile number; the description and address may be empty. Dates, pincode and mobile are
	/// passed without encoding, so a date typed as 01 Jan keeps its space.
	/// </summary>
	public void foraddcamp ()
	{
		if (campname.text.Length > 0 && campownername.text.Length > 0 && camppincode.text.Length == 6 && campmobileno.text.Length == 10 && campstartdate.text.Length > 0 && campenddate.text.Length > 0) {
			campnametext = campname.text;
			campnametext = campnametext.Replace (" ", "%20");
			campstartdatetext = campstartdate.text;
			print (campstartdatetext);
			campenddatetext = campenddate.text;
			campownertext = campownername.text;
			campownertext = campownertext.Replace (" ", "%20");
			campdisctext = campdiscription.text;
			campdisctext = campdisctext.Replace (" ", "%20");
			campdisctext = campdisctext.Replace ("\n", string.Empty);
			camppincodetext = camppincode.text;
			campmobiletext = campmobileno.text;
			campaddrtext = campaddr.text;
			campaddrtext = campaddrtext.Replace (" ", "%20");
			campaddrtext = campaddrtext.Replace ("\n", string.Empty);
			AllApi.allapi.Addcamp (campnametext, campownertext, campdisctext, campaddrtext, camppincodetext, campmobiletext, campstartdatetext, campenddatetext);

		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please enter value all the fields";
			Invoke ("closenetpage", 2.5f);
		}
	}

	/// <summary>
	/// Called by Invoke after each validation message. CancelInvoke also drops any other pending
	/// call: failures at 0 s and 1 s schedule hides at 1.5 s and 2.5 s, and the first one hides the
	/// second message after 0.5 s and cancels the later call.
	/// </summary>
	void closenetpage ()
	{
		netclosepage.SetActive (false);
		CancelInvoke ("closenetpage");

	}

	/// <summary>
	/// Sends the stored mobile number to AllApi.allapi.sendinq and brings in sendinqpage.
	/// </summary>
	public void forsendinqlist ()
	{
		string mobileno = PlayerPrefs.GetString ("mobile");
		AllApi.allapi.sendinq (mobileno);
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}

		sendinqpage.GetComponent<Animation> ().clip = panelcome;
		sendinqpage.GetComponent<Animation> ().Play ();

		labbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		medicampbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		bankbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
		isstartone = false;
	}

	/// <summary>
	/// Toggles the request view, using whether labreqbtn is active as the state. When it is hidden,
	/// the request and lab pages come in and the request buttons replace the all-lab, all-bank and
	/// all-camp buttons. When it is shown, the reverse happens.
	/// </summary>
	public void forlistofinq ()
	{
		string mobileno = PlayerPrefs.GetString ("mobile");
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}
		if (!labreqbtn.activeSelf) {
			l_requestpage.GetComponent<Animation> ().clip = panelcome;
			l_requestpage.GetComponent<Animation> ().Play ();

			labpage.GetComponent<Animation> ().clip = panelcome;
			labpage.GetComponent<Animation> ().Play ();

			labreqbtn.transform.GetChild (0).GetComponent<Text> ().material = textselect;
			labreqbtn.SetActive (true);
			drreqbtn.SetActive (true);
			alllabbtn.SetActive (false);
			allbankbtn.SetActive (false);
			allcampbtn.SetActive (false);
		} else {
			labreqbtn.transform.GetChild (0).GetComponent<Text> ().material = textnormal;
			labreqbtn.SetActive (false);
			drreqbtn.SetActive (false);
			alllabbtn.SetActive (true);
			allbankbtn.SetActive (true);
			allcampbtn.SetActive (true);
			l_requestpage.GetComponent<Animation> ().clip = panelback;
			l_requestpage.GetComponent<Animation> ().Play ();
			labpage.GetComponent<Animation> ().clip = panelback;
			labpage.GetComponent<Animation> ().Play ();
		}
		if (Camera.main.GetComponent<UniWebDemo> ()._webView.isActiveAndEnabled) {
			Camera.main.GetComponent<UniWebDemo> ()._webView.Hide ();
		}
		lebtest = false;
		desiase = false;
	}

	/// <summary>
	/// Closes both test list pages, then brings in the test info page with the menu set to
	/// menustay.
	/// </summary>
	public void testinfoclick ()
	{
		dieasetestlistpage.SetActive (false);
		labtestlistpage.SetActive (false);
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}
		testinfopage.GetComponent<Animation> ().clip = panelcome;
		testinfopage.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Sets lebtest and calls UniWebDemo.unitweb.showlabtestlist. It then sets the shared web
	/// view's url, loads and shows it, and finally sends any open animated page out.
	/// </summary>
	public void labtestclick ()
	{
		lebtest = true;
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		UniWebDemo.unitweb.showlabtestlist ();
		UniWebDemo.unitweb._webView.url = "http://testcatalog.example/home/labtest";
		UniWebDemo.unitweb._webView.Load ();

		UniWebDemo.unitweb._webView.Show ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}
	}

	/// <summary>
	/// Follows the same steps as labtestclick with its own address, and sets desiase instead of
	/// lebtest.
	/// </summary>
	public void diseasetestclick ()
	{
		desiase = true;
		menupage.GetComponent<Animation> ().clip = menustay;
		menupage.GetComponent<Animation> ().Play ();
		UniWebDemo.unitweb.showlabtestlist ();
		UniWebDemo.unitweb._webView.url = "http://testcatalog.example/home/desiase";
		UniWebDemo.unitweb._webView.Load ();
		UniWebDemo.unitweb._webView.Show ();
		for (int i = 0; i < animpagecount; i++) {
			if (Allanimatedpage [i].GetComponent<Animation> ().clip == panelcome) {
				Allanimatedpage [i].GetComponent<Animation> ().clip = panelback;
				Allanimatedpage [i].GetComponent<Animation> ().Play ();

			}

		}
	}
}

/*
 * Drives the network side of a health-services app from one MonoBehaviour. Each public entry point
 * builds a query-string URL and starts a coroutine that waits on a WWW request, tests the reply
 * body with a substring check, and parses the JSON "Response" list with MiniJSON. The results then
 * fill cloned UI rows, detail panels or PlayerPrefs. Sign-up and re-registration send a random
 * four-digit code by SMS and keep it under the "otpno" key until the entered value matches; the
 * server then confirms the mobile and the profile is saved locally. A minute timer, gated by
 * islogin, polls for new messages and inquiries and counts each id once through per-id PlayerPrefs
 * keys. Error and status text goes to the shared netclosepage banner, which closenetpage hides
 * after 2.5 seconds, and AllDataHolder supplies the inputs, buttons and pages these handlers read
 * and toggle.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using MiniJSON;

/// <summary>
/// Awake publishes the instance in the static allapi so other scripts can reach it. The static
/// fields formsgcount, islogin, isdr, isfakeno, isreRegi, isrecieve and isdonnet hold state shared
/// beyond this instance.
/// </summary>
public class AllApi : MonoBehaviour {

	public static AllApi allapi = null;

	/// <summary>
	/// Runs before Start, so allapi is set before any Start method in the scene calls into it; it
	/// also starts the connectivity probe and blanks the unread badge.
	/// </summary>
	void Awake(){
		allapi = this;

		// Builds the key from the current formsgcount, which is 0 unless an earlier load in the
		// same process changed the static; the result is only printed.
		if (PlayerPrefs.HasKey ("eachmsgid" + formsgcount)) {
			print ("true");
				}
		// StartCoroutine runs checkfornet up to its first yield, so the request is already in
		// flight when Awake returns.
		StartCoroutine (checkfornet ());
		msgcounttext.text = string.Empty;
	}

	void Start(){
		
		// First poll after 60 seconds, then one every 60 seconds. formessage returns at once while
		// islogin is false, so the timer can start before the user logs in.
		InvokeRepeating ("formessage", 60, 60);
			}

	/// <summary>
	/// Probes connectivity by fetching a public page. The connection counts as down when WWW
	/// reports an error or when netcheck finds "Host not found" in the body. In that case the
	/// banner shows with child 2 active and a check-your-connection text, and closes after 2.5
	/// seconds.
	/// </summary>
	IEnumerator checkfornet(){
		WWW www = new WWW ("http://www.google.com");
		yield return www;

		if (www.isDone) {

			string tempstring = www.text;
			// Both tests must pass: an empty error string and a body that netcheck accepts.
			// string.IsNullOrEmpty treats a null error as no error.
			bool tempbool = string.IsNullOrEmpty (www.error) && netcheck (tempstring);
			if (tempbool == false) {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (true);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please check your Internet Connection";
				Invoke("closenetpage",2.5f);
			}
			// Resets the shared row counter i to 1 once the probe has finished, whatever the
			// outcome.
			i = 1;
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please check your Internet Connection";
			Invoke("closenetpage",2.5f);
		}
	}
	/// <summary>
	/// These three lists run in parallel: the message-list coroutine appends to all three for each
	/// row, so index k in each refers to the same message. messageByid depends on that alignment.
	/// </summary>
	public List<string> allmsgid = new List<string>();
	public List<string> allmsgdisc = new List<string>();
	public List<string> allmsgdate = new List<string>();
	public  Text msgcounttext;
	public AudioSource msgtone;
	public string typeofuser;
	/// <summary>
	/// Unread-message count shown on msgcounttext. forcomaperid raises it by one per newly seen id
	/// and messageByid lowers it. Being static, it lives as long as the process, not across
	/// restarts.
	/// </summary>
	public static int formsgcount;
	public string[] storemsgid;
	public string[] savemsgids;
	public string[] tempstoremsgid;
	public List<string> tempmsgid;
	/// <summary>
	/// Gate for the minute poll. In this class it is only read, by formessage.
	/// </summary>
	public static bool islogin;
	/// <summary>
	/// Getmsgcount sets this just before calling forcomaperid: true on the new-id path, false when
	/// the key already exists.
	/// </summary>
	private bool ischeckmsgid;
	/// <summary>
	/// Holds the numeric form of the last new message id, parsed in Getmsgcount and copied into n
	/// by forcomaperid.
	/// </summary>
	private int tempcount;
	/// <summary>
	/// Timer target. It reads the type, pincode and mobile saved at registration and starts the
	/// message poll. For Laboratory, Blood-Bank and Both accounts it also starts the inquiry poll,
	/// which plays the tone once per unseen inquiry.
	/// </summary>
	void formessage(){

		print ("islogin:=  "+islogin);

		if (islogin) {
			string temptype = PlayerPrefs.GetString ("type");
			string temppincode = PlayerPrefs.GetString ("pincode1");
			string mobileno = PlayerPrefs.GetString ("mobile");
			// The saved values go into the query unescaped, so they must already be URL-safe.
			string msgstring = "http://healthportal.example/apis/get_all_message_by_state_and_type?type=" + temptype + "&pincode=" + temppincode;
			print(msgstring);
			print ("In message");
			n = formsgcount;
			print ("n---" + n);
			StartCoroutine (Getmsgcount (msgstring,temptype));

			// Only these three account types receive inquiries; User and Doctor accounts skip the
			// inquiry poll.
			if (temptype == "Laboratory" || temptype == "Blood-Bank" || temptype == "Both") {
				string reqstring = "http://healthportal.example/apis/get_inquiry_by_receiver?mobile=" + mobileno + "&type=" + temptype;
				StartCoroutine (Getrequestcout (reqstring, temptype));
			}
		}	
	}

	/// <summary>
	/// Picks a PlayerPrefs key prefix from each row's message_type: "eachmsgid" for User,
	/// "eachdrmsgid" for Doctor, "eachbbmsgid" for Laboratory, Blood-Bank and Both; any other type
	/// is ignored. An id with no key yet is new, so the key is written with the id as its value and
	/// the badge goes up. For example, User ids 7 and 9 with only eachmsgid7 present give one
	/// increment, for 9.
	/// </summary>
	IEnumerator Getmsgcount(string url,string temptype){
		WWW www = new WWW (url);
		yield return www;
		if(www.isDone){
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				// MiniJSON returns dictionaries and lists as object. A body of another shape makes
				// the cast throw, and a missing "Response" leaves null, which the foreach rejects.
				// Either way the coroutine ends there.
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				print ("In 2nd condition");
				foreach (IDictionary modellinkarray in linkobject) {
					// Concatenating with string.Empty turns a MiniJSON number or string into text,
					// and a missing field into an empty string.
					string msgid = string.Empty + modellinkarray ["messageid"];
					string type1 = string.Empty + modellinkarray ["message_type"];
					print ("In 3rd condition");
					if (type1 == "User") {
						if (PlayerPrefs.HasKey ("eachmsgid" + msgid)) {
							print ("gethashkey");
							ischeckmsgid = false;
						} else {
							// The key is written before int.Parse runs. If the id is not numeric,
							// Parse throws and ends the coroutine, but the id already counts as
							// seen on the next poll and is never counted.
							PlayerPrefs.SetString ("eachmsgid" + msgid, msgid);
							tempcount = int.Parse (msgid);
							print (int.Parse (msgid));
							ischeckmsgid = true;
							forcomaperid (temptype);
						}
					} else if (type1 == "Doctor") {
						if (PlayerPrefs.HasKey ("eachdrmsgid" + msgid)) {
							print ("gethashkey");
							string gethashkey = PlayerPrefs.GetString ("eachdrmsgid" + msgid);
							print ("gethashkey  " + gethashkey);
							ischeckmsgid = false;
						} else {
							PlayerPrefs.SetString ("eachdrmsgid" + msgid, msgid);
							tempcount = int.Parse (msgid);
							print (int.Parse (msgid));
							ischeckmsgid = true;
							// Each new id found in one reply calls forcomaperid separately, so the
							// tone can play several times for a single poll.
							forcomaperid (temptype);
						}
					} 
					else if (type1 == "Laboratory" || type1 == "Blood-Bank" || type1 == "Both") {
						if (PlayerPrefs.HasKey ("eachbbmsgid" + msgid)) {
							print ("gethashkey");
							ischeckmsgid = false;
						} else {
							PlayerPrefs.SetString ("eachbbmsgid" + msgid, msgid);
							tempcount = int.Parse (msgid);
							print ("lab id  " + (int.Parse (msgid)));
							ischeckmsgid = true;
							forcomaperid (temptype);
						}
					}
				}
			} else {
				// Any body without "success" is shown as "Server Not Found" and also hides
				// messagebox, even though the poll never showed it.
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Not Found";
				Invoke("closenetpage",2.5f);
			}


		}
	}
	/// <summary>
	/// Plays msgtone for every inquiry id that has no "inqid" key yet, then writes the key, so each
	/// inquiry sounds once per device. It leaves formsgcount alone, and a reply without "success"
	/// is dropped silently.
	/// </summary>
	IEnumerator Getrequestcout(string laburl,string type1){
		WWW www = new WWW (laburl);
		yield return www;
		if(www.isDone){
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];

				foreach (IDictionary modellinkarray in linkobject) {
					string inquiryid = string.Empty + modellinkarray ["inquiryid"];
					if (PlayerPrefs.HasKey ("inqid" + inquiryid)) {

					} else {
						PlayerPrefs.SetString ("inqid" + inquiryid, inquiryid);
						msgtone.Play ();
					}
				}

			}
		}
	}

	/// <summary>
	/// Reached only from Getmsgcount's new-id branches, which set ischeckmsgid to true first;
	/// temptype is not read here. Each call adds one to the badge and plays the tone, so with a
	/// count of 2 and three new ids the badge ends at "5".
	/// </summary>
	void forcomaperid( string temptype){
		n = tempcount;
		print (tempcount);
		if (ischeckmsgid) {
					formsgcount += 1;
					print (formsgcount);
					msgcounttext.text = formsgcount.ToString ();
					msgtone.Play ();
				}
	}

	int n;
	/// <summary>
	/// Starts user sign-up. isfakeno is set by comparing the mobile number with one fixed number,
	/// and ShowOtp later reads it to choose which SMS to send. Name, pincode and mobile are
	/// appended unescaped.
	/// </summary>
	public void Getdata(string name,string mno,string pincode){
		print (name);
		string url = "http://healthportal.example/apis/signup?name="+name+"&pincode="+pincode+"&mobile="+mno;
		if (mno == "5550000001") {
			isfakeno = true;
		} else {
			isfakeno = false;
		}
		print (url);
		StartCoroutine (Registration(url));
	}

	/// <summary>
	/// Three outcomes. A "success" body sends the code and resets the three inputs to their label
	/// texts. A body containing "User Already Exist." shows an already-registered notice. Anything
	/// else shows "Server Error". Success is tested first, so a body holding both texts counts as
	/// success.
	/// </summary>
	IEnumerator Registration(string regurl){
		WWW www = new WWW (regurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				// ShowOtp reads AllDataHolder.alldata.mnostring for the recipient, so that field
				// must hold the signing-up number before this point.
				ShowOtp ();
				messagebox.SetActive (false);
				AllDataHolder.alldata.nameinput.text = "Name";
				AllDataHolder.alldata.mnoinput.text = "Phone Number";
				AllDataHolder.alldata.pincodeinput.text = "Pincode";
			} else if (tempstring.Contains ("User Already Exist.")) {
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "User Already Registered.";
				Invoke("closenetpage",2.5f);
			} else {
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}

		} else {
			netclosepage.SetActive (true);
			messagebox.SetActive (false);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please check your Internet Connection";
			Invoke("closenetpage",2.5f);
		}

	}

	/// <summary>
	/// Static, so ShowOtp, otpcompare and sendotherotp1 all see the value set by the last Getdata
	/// or ReRegister call.
	/// </summary>
	public static bool isfakeno;
	/// <summary>
	/// Last generated code. Comparisons read the copy saved under "otpno", not this field.
	/// </summary>
	public int rndno;
	public int otpcount;

	/// <summary>
	/// Draws four bytes from the platform cryptographic generator and reads them as an unsigned
	/// 32-bit integer. It maps that value into [min, max) by remainder, so max is exclusive.
	/// Example: min 1000, max 9999, value 20000 gives 20000 % 8999 = 2002, and 2002 + 1000 = 3002.
	/// Equal bounds make the divisor zero and throw DivideByZeroException.
	/// </summary>
	int GetSecureRandom(int min, int max){
		byte[] bytes = new byte[4];
		using (RandomNumberGenerator rng = RandomNumberGenerator.Create ()) {
			rng.GetBytes (bytes);
		}
		uint value = BitConverter.ToUInt32 (bytes, 0);
		return min + (int)(value % (uint)(max - min));
	}

	/// <summary>
	/// Called after a successful sign-up and by resendotp. In the usual branch it makes a new code
	/// and saves it under "otpno", overwriting any earlier one so only the latest SMS can match. It
	/// then sends the code by the SMS gateway to alldata's mobile and hands the reply to
	/// Sendotpmsg. The other branch sends a fixed text and stores no code.
	/// </summary>
	void ShowOtp(){
		if (!isfakeno) {
			rndno = GetSecureRandom (1000, 9999);
			PlayerPrefs.SetInt ("otpno", rndno);
			string otpmsgstring = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + AllDataHolder.alldata.mnostring + "&message=Your%20FenlaNex%20OTP%20No%20is%20" + rndno.ToString () + "&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			otpcount++;
			StartCoroutine (Sendotpmsg (otpmsgstring));
			print ("for otp");
		} else {
			string mymsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=5550000002&message=Apple%20starts%20testing%20App%20&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			StartCoroutine (Sendotpmsg (mymsg));
		}
	}

	/// <summary>
	/// Handles the gateway reply for both OTP paths, told apart by forotherotp. When it is false, a
	/// "success" reply opens otpPage and hides regipage. When it is true, a successful reply goes
	/// straight to otpcompare and the flag is cleared. Nothing in this class sets forotherotp to
	/// true.
	/// </summary>
	IEnumerator Sendotpmsg(string otpmsgstring){
		WWW www = new WWW (otpmsgstring);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			print (tempstring);
			if (!forotherotp) {
				bool temptoggle = checkotpstatus (tempstring);
				if (temptoggle) {
					otpPage.SetActive (true);
					regipage.SetActive (false);
					print ("in true");
				} else {
					netclosepage.SetActive (true);
					netclosepage.transform.GetChild (2).gameObject.SetActive (true);
					netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please check your Internet Connection";
					Invoke("closenetpage",2.5f);
				}
			} 
			else {
				bool temptoggle = checkotpstatus (tempstring);
				if (temptoggle) {
					otpcompare ();
					forotherotp = false;
				} else {
					netclosepage.SetActive (true);
					netclosepage.transform.GetChild (2).gameObject.SetActive (false);
					netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
					Invoke("closenetpage",2.5f);
				}
			}

		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please check your Internet Connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Chooses Sendotpmsg's branch, and that branch sets it back to false after comparing.
	/// </summary>
	public bool forotherotp;
	/// <summary>
	/// Set only by otpcomparestatus on a confirmed reply. Completetask checks it and clears it, so
	/// each confirmation saves the profile once.
	/// </summary>
	public bool isotpdone;
	/// <summary>
	/// In the usual branch it compares the entered code in alldata.otpno with the saved "otpno"
	/// integer. A match asks the server to mark the mobile as verified and shows "Verifying
	/// Number..." with no timed close. That banner stays until Completetask hides it or a later
	/// message replaces it. A mismatch here shows nothing.
	/// </summary>
	public void otpcompare(){
		if (!isfakeno) {
			int savedotpno = PlayerPrefs.GetInt ("otpno");

			if (savedotpno == AllDataHolder.alldata.otpno) {
				string conformotp = "http://healthportal.example/apis/update_user_status?mobile=" + AllDataHolder.alldata.mnostring;
				StartCoroutine (otpcomparestatus (conformotp));
				print ("otp no is match");

				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Verifying Number... ";
				print ("otp comperision");
			} 
		} else {
			int tempotpno = 0;
			if (tempotpno == AllDataHolder.alldata.otpno) {
				print ("alldata" + AllDataHolder.alldata.otpno);
				string conformotp = "http://healthportal.example/apis/update_user_status?mobile=" + AllDataHolder.alldata.mnostring;
				StartCoroutine (otpcomparestatus (conformotp));
				print ("otp no is match");

				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Verifying Number... ";
				print ("otp comperision");
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please Enter Correct OTP No";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	/// <summary>
	/// A "success" reply sets isotpdone and runs Completetask; any other reply shows "Server Error"
	/// and leaves otpPage open so the user can try again.
	/// </summary>
	IEnumerator otpcomparestatus(string conformotp){
		WWW www = new WWW (conformotp);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool temptoggle = showotpstatus (tempstring);
			print (tempstring);
			if (temptoggle) {
				isotpdone = true;
				Completetask ();
				print ("To complete");
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Please check your Internet Connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Two independent blocks, both checked on every call. The first saves alldata's sign-up fields
	/// as the local profile with type "User", opens termspage and marks isagainregi false. The
	/// second runs when isreRegi is set: it saves the profile captured during re-registration with
	/// its fetched type and marks isagainregi true. Both delete "otpno", so a later comparison no
	/// longer sees this code.
	/// </summary>
	void Completetask(){
		if (isotpdone) {
			PlayerPrefs.SetString ("name", alldata.namestring);
			PlayerPrefs.SetString ("mobile", alldata.mnostring);
			PlayerPrefs.SetString ("pincode1", alldata.pincodestring);
			typeofuser = "User";
			PlayerPrefs.SetString ("type", typeofuser);
			print (alldata.pincodestring);
			termspage.SetActive (true);
			PlayerPrefs.DeleteKey ("otpno");
			otpPage.SetActive (false);
			isotpdone = false;
			print ("The Task is complete");
			// Hides the "Verifying Number..." banner that otpcompare left open with no timer.
			netclosepage.SetActive (false);
			alldata.isagainregi = false;
		}   
		if (isreRegi) {
			PlayerPrefs.SetString ("name", rename);
			PlayerPrefs.SetString ("mobile", remobile);
			PlayerPrefs.SetString ("pincode1", repincode);
			PlayerPrefs.SetString ("type", retype);
			termspage.SetActive (true);
			PlayerPrefs.DeleteKey ("otpno");
			otpPage.SetActive (false);
			isreRegi = false;
			netclosepage.SetActive (false);
			print ("The Task is complete");
			alldata.isagainregi = true;
		}
	}

	/// <summary>
	/// Sends a fresh code. The earlier SMS stops matching because "otpno" is overwritten.
	/// </summary>
	public void resendotp(){
		ShowOtp ();
	}

	/// <summary>
	/// Base for news photos; newsdetail appends the reply's photo file name to it directly.
	/// </summary>
	public string newsimageurl = "http://healthportal.example/assets/upload/news/";
	/// <summary>
	/// Shows messagebox, which adimage hides once the ad list has been handled, whether or not the
	/// status check passed.
	/// </summary>
	public void Getnewsimage(string pincode){
		string adsurl = "http://healthportal.example/apis/get_all_ads_by_state?pincode=" + pincode;
		messagebox.SetActive (true);
		StartCoroutine (adimage (adsurl));
	}

	/// <summary>
	/// Downloads the photo of each ad in turn, using imageurl (the ads base) plus adphoto, and
	/// waits for each one before starting the next. Every downloaded image is assigned to the same
	/// Image under newspage1, so the last successful one stays visible. A failed download waits one
	/// frame, is logged and is skipped.
	/// </summary>
	IEnumerator adimage(string adsurl){
		WWW www = new WWW (adsurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string Current_image = string.Empty + modellinkarray ["adphoto"];
					string tempimageurl = imageurl + Current_image;
					WWW www1 = new WWW (tempimageurl);

					yield return www1;
					Texture2D image = www1.texture;
					if (www1.error != null) {
						yield return null;
						print (www1.error);
					} else {
						// The sprite covers the whole texture, with its pivot at the bottom-left
						// corner and one pixel per world unit.
						newspage1.transform.GetChild (2).transform.GetChild (0).GetComponent<Image> ().sprite = Sprite.Create (image, new Rect (0, 0, image.width, image.height), new Vector2 (0, 0), 1);
					}
				}

				messagebox.SetActive (false);

			} else {
				messagebox.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Contact numbers for the lab, bank or camp last opened. The SMS and inquiry builders read
	/// them, so a detail view must fill them before a confirm button is used. The locals of the
	/// same name in allLab and allbank shadow these fields and leave them unchanged.
	/// </summary>
	public string labcontact1;
	public string labcontact2;
	public string bankcontact1;
	public string bankcontact2;
	public string medicontact1;
	public string medicontact2;
	/// <summary>
	/// Each list has a parent Transform and a template prefab. The template is cloned once per row
	/// and hidden after a fill, and each clone is activated explicitly.
	/// </summary>
	public Transform labparent;
	public Transform bankparent;
	public Transform campparent;
	public Transform newsparent;
	public Transform l_reqpatent;
	public Transform sendlistpatrent;
	public Transform labtestparent;
	public Transform diseasetestparent;
	public GameObject labprefab;
	public GameObject bankprefab;
	public GameObject campprefab;
	public GameObject newsprefab;
	public GameObject l_reqprefab;
	public GameObject sendlistprefab;
	public GameObject labtestprefab;
	public GameObject diseasetestprefab;
	/// <summary>
	/// Rows created by the last fill of each list, kept so the next Get call can destroy them
	/// before new rows arrive.
	/// </summary>
	[HideInInspector]
	public List<GameObject> allLab_obj = new List<GameObject> ();
	[HideInInspector]
	public List<GameObject> allbank_obj = new List<GameObject> ();
	[HideInInspector]
	public List<GameObject> allcamp_obj = new List<GameObject> ();
	[HideInInspector]
	public List<GameObject> allnews_obj = new List<GameObject> ();
	[HideInInspector]
	public List<GameObject> allreq_obj;
	[HideInInspector]
	public List<GameObject> allmsg_objs;
	[HideInInspector]
	public List<GameObject> allsendlist_obj;
	[HideInInspector]
	public List<GameObject> alllabtest_obj;
	[HideInInspector]
	public List<GameObject> alldieasetest_obj;
	/// <summary>
	/// Scratch reference to the row being built; after a fill it points at the last row created.
	/// </summary>
	[HideInInspector]
	public  GameObject inst_obj;

	/// <summary>
	/// Starts the fetch before destroying the old rows. The order works because the coroutine stops
	/// at its first yield until the reply arrives, so the old rows are destroyed and the list
	/// cleared before any new row is added. Destroy takes effect at the end of the frame.
	/// </summary>
	public void GetallLab(string pincode){
		string labstring = "http://healthportal.example/apis/get_all_bl_by_pincode_and_type?type=Laboratory" + "&pincode=" + pincode;
		StartCoroutine (allLab (labstring));
		if (allLab_obj.Count > 0) {
			for (int i = 0; i < allLab_obj.Count; i++) {
				Destroy (allLab_obj [i].gameObject);
			}
			print ("123");
			allLab_obj.Clear ();
		}
	}

	/// <summary>
	/// Shared running counter: every list and detail coroutine increments it per row it handles,
	/// and checkfornet sets it to 1.
	/// </summary>
	public int i;
	/// <summary>
	/// Builds one row per lab in Response and stores id, name and both numbers on the row's myvalue
	/// for the detail view. An empty list shows the no-data banner only while alldata.isstartone is
	/// false. forchangecity calls this and then sets isstartone in the same frame, so a refresh
	/// after a city change stays silent when empty.
	/// </summary>
	IEnumerator allLab(string laburl){
		WWW www = new WWW (laburl);
		yield return www;

		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkforlab (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string labname = string.Empty + modellinkarray ["bbname"];
						string lablocation = string.Empty + modellinkarray ["location"];
						string labid = string.Empty + modellinkarray ["bbid"];
						// These locals hide the labcontact fields of the same name, so building
						// the list leaves the fields as the last detail view set them.
						string labcontact1 = string.Empty + modellinkarray ["phonenumber"];
						string labcontact2 = string.Empty + modellinkarray ["phonenumber2"];
						inst_obj = Instantiate (labprefab);
						// SetParent keeps the world position by default, so scale and local
						// position are reset afterwards to match the template.
						inst_obj.transform.SetParent (labparent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = labprefab.transform.localPosition;
						allLab_obj.Add (inst_obj);
						inst_obj.SetActive (true);
						inst_obj.GetComponent<myvalue> ().labid = labid;
						inst_obj.GetComponent<myvalue> ().labname = labname;
						inst_obj.GetComponent<myvalue> ().labcontactno1 = labcontact1;
						inst_obj.GetComponent<myvalue> ().labcontactno2 = labcontact2;
						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = labname;
						inst_obj.transform.GetChild (1).GetComponent<Text> ().text = lablocation;

						i++;

					}
					// The template is hidden only when rows were built; with an empty list it
					// keeps its current state.
					labprefab.SetActive (false);
					messagebox.SetActive (false);
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Laboratory, Please select other pincode of nearby city";
						Invoke("closenetpage",2.5f);
					}
						
				}

			} else {
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	/// <summary>
	/// Fetches the whole lab list for the pincode again and lets LabbytheirId pick out the row with
	/// the given bbid.
	/// </summary>
	public void GetLabByid(string labid,string pincode,string tempname){
		string labstring = "http://healthportal.example/apis/get_all_bl_by_pincode_and_type?type=Laboratory"+"&pincode="+pincode;
		StartCoroutine (LabbytheirId (labstring, labid,tempname));
	}

	/// <summary>
	/// Fills labdetail from the row whose bbid matches and copies both numbers into labcontact1 and
	/// labcontact2, which labyesclick reads later. Name, owner and location have %20 turned back
	/// into spaces; the email is shown as received. With no match nothing opens, and a second match
	/// overwrites the first.
	/// </summary>
	IEnumerator LabbytheirId(string laburl,string labid,string tempname){
		WWW www = new WWW (laburl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkforlab (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string id = string.Empty + modellinkarray ["bbid"];
					print ("bbid    " + id);
					if (id == labid) {
						print ("show all no");
						string labname = string.Empty + modellinkarray ["bbname"];
						string labownername = string.Empty + modellinkarray ["ownername"];
						string lablocation = string.Empty + modellinkarray ["location"];
						string labcontactno1 = string.Empty + modellinkarray ["phonenumber"];
						print (labcontactno1);
						string labcontactno2 = string.Empty + modellinkarray ["phonenumber2"];
						print (labcontactno2);
						string labemailid = string.Empty + modellinkarray ["email"];
						labname = labname.Replace ("%20", " ");
						labownername = labownername.Replace ("%20", " ");
						lablocation = lablocation.Replace ("%20", " ");

						labdetail.SetActive (true);
						labcontact1 = labcontactno1;
						labcontact2 = labcontactno2;
						// Under labdetail's child 1, children 1, 2, 5 and 6 receive the name,
						// owner, location and email; the other children keep their text.
						labdetail.transform.GetChild (1).transform.GetChild(1).GetComponent<Text> ().text = labname;
						labdetail.transform.GetChild (1).transform.GetChild(2).GetComponent<Text> ().text = labownername;
						labdetail.transform.GetChild (1).transform.GetChild(5).GetComponent<Text> ().text = lablocation;
						labdetail.transform.GetChild (1).transform.GetChild(6).GetComponent<Text> ().text = labemailid;

					} 
				}
			}
		}
	}

	public void labdetailclose(){
		labdetail.SetActive (false);
	}

	/// <summary>
	/// Chooses the confirm route from the saved type. The four non-doctor types open labyesnopage
	/// and clear isdr. Any other value opens the doctor's patient form for labs and sets isdr.
	/// </summary>
	public void showyesnopage(){
		string mytype = PlayerPrefs.GetString ("type");
		print (mytype);
		if (mytype == "User" || mytype == "Laboratory" || mytype == "Blood-Bank" || mytype == "Both") {
			labyesnopage.SetActive (true);
			isdr = false;
		} else {
			alldata.drpageforlab.SetActive (true);
			isdr = true;

		}
	}

	/// <summary>
	/// Copies the patient's name, age and description into alldata and makes them query-safe by
	/// hand: spaces become %20, and newlines are removed from the description. Commas are kept.
	/// Because labyesclick joins the three with commas and drdetailbyid splits on them, the fields
	/// must not contain commas for the parts to line up.
	/// </summary>
	public void yesnofordrlab(){
		alldata.petiname = alldata.petientname.text;
		alldata.petiname = alldata.petiname.Replace (" ", "%20");
		alldata.petiage = alldata.petientage.text;
		print (alldata.petiage);
		alldata.petiage = alldata.petiage.Replace (" ", "%20");
		print (alldata.petiage);
		alldata.petidisc = alldata.petientdisc.text;
		alldata.petidisc = alldata.petidisc.Replace (" ", "%20");
		alldata.petidisc = alldata.petidisc.Replace ("\n",string.Empty);
		labyesnopage.SetActive (true);
	}

	public void closelabyesnopage(){
		labyesnopage.SetActive (false);
	}

	/// <summary>
	/// Shared result handler for every SMS send. A gateway reply containing "success" shows
	/// "Message Sent" and anything else shows "Server Error", each for 2.5 seconds.
	/// </summary>
	IEnumerator checkmsg(string msgstring){
		WWW www = new WWW (msgstring);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool temptoggle = checkstatus (tempstring);
			print (tempstring);

			if (temptoggle) {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Message Sent";
				Invoke("closenetpage",2.5f);
				print (tempstring);


			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}

		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Internet Connection Please check your internet connection";
			Invoke("closenetpage",2.5f);
		}

	}

	/// <summary>
	/// Sends the lab an SMS and records an inquiry on the server. The non-doctor path puts the
	/// saved name in the inquiry description. The doctor path needs all three patient fields filled
	/// and sends name, age and description. Both panels close at the end of every path, including
	/// the incomplete-fields one.
	/// </summary>
	public void labyesclick(){
		string tname = PlayerPrefs.GetString ("name");
		tname = tname.Replace("%20"," ");
		string mymobile = PlayerPrefs.GetString ("mobile");
		print (mymobile);

		string labmsg = string.Empty;
		string labrequest = string.Empty;
		// Falls back to the second number when the first is the text "0". For example, phonenumber
		// "0" with a real phonenumber2 sends both the SMS and the inquiry to phonenumber2.
		string labreceiver = labcontact1 == "0" ? labcontact2 : labcontact1;
		print (isdr);
		if (!isdr) {
			print (labcontact2);
			if (labcontact1 == "0") {
				labmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + labcontact2 + "&message=Hi,%20I%20am%20" + tname + "%20I%20need%20to%20do%20some%20Labtests.%20Can%20you%20please%20contact%20me%20on%20" + mymobile + "%20Thank%20You&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			} else {
				labmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + labcontact1 + "&message=Hi,%20I%20am%20" + tname + "%20I%20need%20to%20do%20some%20Labtests.%20Can%20you%20please%20contact%20me%20on%20" + mymobile + "%20Thank%20You&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			}
			labrequest = "http://www.healthportal.example/apis/submit_inquiry?inquiryto=Laboratory&inquiry_for=&receiverid=" + labreceiver + "&senderid=" + mymobile + "&description=" + tname;
			print (labrequest);
			StartCoroutine (checkmsg (labmsg));
			StartCoroutine (forbbrequest (labrequest));
			labdetail.SetActive (false);
			labyesnopage.SetActive (false);
		} else if (alldata.petientdisc.text.Length != 0 && alldata.petientage.text.Length != 0 && alldata.petientname.text.Length != 0) {
			labmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + labreceiver + "&message=Hi%20I%20am%20" + tname + "%20Patient%20Name%20" + alldata.petiname + "%20want%20to%20do%20some%20tests%20My%20contact%20no%20is%20" + mymobile + "&sender=YOUR_SENDER_ID_2&route=4&country=91&response=json";
			labrequest = "http://www.healthportal.example/apis/submit_inquiry?inquiryto=Laboratory&inquiry_for=&receiverid=" + labreceiver + "&senderid=" + mymobile + "&description=" + alldata.petiname + "," + alldata.petiage + "," + alldata.petidisc;
			print (labrequest);
			print (alldata.petientdisc.text);
			print (alldata.petientage.text);
			print (alldata.petientname.text);
			StartCoroutine (checkmsg (labmsg));
			StartCoroutine (forbbrequest (labrequest));
		} else {
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Complete All Fields";
			Invoke("closenetpage",2.5f);
		}
		labyesnopage.SetActive (false);
		labdetail.SetActive (false);
	}

	/// <summary>
	/// Same start-then-clear order as GetallLab, for the Blood-Bank type.
	/// </summary>
	public void GetAllBank(string pincode){
		string bankstring = "http://healthportal.example/apis/get_all_bl_by_pincode_and_type?type=Blood-Bank" + "&pincode=" + pincode;
		print (bankstring);
		StartCoroutine (allbank (bankstring));
		if (allbank_obj.Count > 0) {
			for (int i = 0; i < allbank_obj.Count; i++) {
				Destroy (allbank_obj [i].gameObject);
			}
			allbank_obj.Clear ();
		}
	}

	/// <summary>
	/// Works like allLab, but it decodes %20 in name and location before showing them and stores
	/// bank fields on myvalue. messagebox is hidden on every path, and a failed status shows no
	/// banner. The template is hidden whether or not rows were built.
	/// </summary>
	IEnumerator allbank(string bankurl){
		WWW www = new WWW (bankurl);
		yield return www;

		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkforlab (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string bankname = string.Empty + modellinkarray ["bbname"];
						string banklocation = string.Empty + modellinkarray ["location"];
						string bankid = string.Empty + modellinkarray ["bbid"];
						string bankcontact1 = string.Empty + modellinkarray ["phonenumber"];
						string bankcontact2 = string.Empty + modellinkarray ["phonenumber2"];
						bankname = bankname.Replace ("%20", " ");
						banklocation = banklocation.Replace ("%20", " ");
						inst_obj = Instantiate (bankprefab);
						inst_obj.transform.SetParent (bankparent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = bankprefab.transform.localPosition;
						allbank_obj.Add (inst_obj);
						inst_obj.SetActive (true);
						inst_obj.GetComponent<myvalue> ().bankid = bankid;
						inst_obj.GetComponent<myvalue> ().bankname = bankname;
						inst_obj.GetComponent<myvalue> ().bankcontactno1 = bankcontact1;
						inst_obj.GetComponent<myvalue> ().bankcontactno2 = bankcontact2;
						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = bankname;
						inst_obj.transform.GetChild (1).GetComponent<Text> ().text = banklocation;
						i++;
					}
					bankprefab.SetActive (false);
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Blood-Bank, Please select other pincode of nearby city";
						Invoke("closenetpage",2.5f);
					}
					bankprefab.SetActive (false);
				}
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
			}
		} else {
			messagebox.SetActive (false);
		}
	}

	/// <summary>
	/// Fetches the blood-bank list for the pincode again and lets Bankbythierid pick the row with
	/// the given bbid.
	/// </summary>
	public void GetBankByid(string bankid,string pincode,string tempname){
		string bankstring = "http://healthportal.example/apis/get_all_bl_by_pincode_and_type?type=Blood-Bank"+"&pincode="+pincode;
		StartCoroutine (Bankbythierid (bankstring, bankid, tempname));
	}

	/// <summary>
	/// Fills bbdetail from the matching row, using the same child indexes as the lab detail. Only
	/// bankcontact1 is taken from the row, and bbyesbtnclick sends to that number alone;
	/// bankcontact2 is not assigned here.
	/// </summary>
	IEnumerator Bankbythierid(string bankurl,string bankid,string tempname){
		WWW www = new WWW (bankurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkforlab (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string id = string.Empty + modellinkarray ["bbid"];
					if (id == bankid) {
						print ("bbid==========" + id);
						string bankname = string.Empty + modellinkarray ["bbname"];
						string bankownername = string.Empty + modellinkarray ["ownername"];
						print (bankownername);
						string banklocation = string.Empty + modellinkarray ["location"];
						string bankcontactno1 = string.Empty + modellinkarray ["phonenumber"];
						string bankcontactno2 = string.Empty + modellinkarray ["phonenumber2"];
						string bankemailid = string.Empty + modellinkarray ["email"];
						bankname = bankname.Replace ("%20", " ");
						bankownername = bankownername.Replace ("%20", " ");
						banklocation = banklocation.Replace ("%20", " ");
						bankcontact1 = bankcontactno1;
						bbdetail.SetActive (true);
						bbdetail.transform.GetChild (1).transform.GetChild(1).GetComponent<Text> ().text = bankname;
						bbdetail.transform.GetChild (1).transform.GetChild(2).GetComponent<Text> ().text = bankownername;
						bbdetail.transform.GetChild (1).transform.GetChild(5).GetComponent<Text> ().text = banklocation;
						bbdetail.transform.GetChild (1).transform.GetChild(6).GetComponent<Text> ().text = bankemailid;
					}
				}
			}
		}
	}

	public void bbdetailclose(){
		bbdetail.SetActive (false);
	}

	public void bbshowyesnopage(){
		bbyesnopage.SetActive (true);
	}

	public void hidebbyesnopage(){
		bbyesnopage.SetActive (false);
	}

	/// <summary>
	/// Non-doctor types open the blood-bank panel and clear isdr, and "Doctor" opens the doctor's
	/// patient form and sets isdr. Any other saved type opens nothing and leaves isdr as it was.
	/// </summary>
	public void bbyesclick(){
		string mytype = PlayerPrefs.GetString ("type");
		print (mytype);
		if (mytype == "User" || mytype == "Laboratory" || mytype == "Blood-Bank" || mytype == "Both") {
			AllDataHolder.alldata.bbpenal.SetActive (true);
			print ("bbpanel");
			isdr = false;
		} else if (mytype == "Doctor") {
			AllDataHolder.alldata.drpageforbb.SetActive (true);
			print ("drpanel");
			isdr = true;
		}
	}

	/// <summary>
	/// A choice between receiving and donating, set by receiveclick and donnetclick so that only
	/// one is true. bbyesbtnclick clears the flag it acts on.
	/// </summary>
	public static bool isrecieve;
	public static bool isdonnet;

	public void receiveclick(){
		isdonnet = false;
		isrecieve = true;
		print (isrecieve);

	}

	public void donnetclick(){
		isdonnet = true;
		isrecieve = false;
		print (isdonnet);
	}

	/// <summary>
	/// Branch order is donate, then receive, then doctor, so a set isdonnet wins even when isdr is
	/// true. Donate and receive send the same SMS to bankcontact1 and differ only in the
	/// inquiry_for value. The doctor branch uses the bbpeti fields joined by "%20,". With no flag
	/// set nothing is sent and no panel closes.
	/// </summary>
	public void bbyesbtnclick(){
		string tname = PlayerPrefs.GetString ("name");
		string mymobile = PlayerPrefs.GetString ("mobile");
		string bankmsg = string.Empty;
		string bankrequest = string.Empty;
		print (isdr);
		if (isdonnet) {
			bankmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + bankcontact1 + "&message=Hi,%20I%20am%20" + tname + "%20I%20need%20to%20do%20some%20Labtests.%20Can%20you%20please%20contact%20me%20on%20" + mymobile + "%20Thank%20You&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			bankrequest = "http://www.healthportal.example/apis/submit_inquiry?inquiryto=Blood-Bank&inquiry_for=Donnet&receiverid=" + bankcontact1 + "&senderid=" + mymobile + "&description=" + tname;
			StartCoroutine (checkmsg (bankmsg));
			StartCoroutine (forbbrequest (bankrequest));
			isdonnet = false;
			bbyesnopage.SetActive (false);
			alldata.bbpenal.SetActive (false);
			print ("indonnet");
			bbdetail.SetActive (false);
		} else if (isrecieve) {
			bankmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + bankcontact1 + "&message=Hi,%20I%20am%20" + tname + "%20I%20need%20to%20do%20some%20Labtests.%20Can%20you%20please%20contact%20me%20on%20" + mymobile + "%20Thank%20You&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			bankrequest = "http://www.healthportal.example/apis/submit_inquiry?inquiryto=Blood-Bank&inquiry_for=Receive&receiverid=" + bankcontact1 + "&senderid=" + mymobile + "&description=" + tname;
			StartCoroutine (checkmsg (bankmsg));
			StartCoroutine (forbbrequest (bankrequest));
			isrecieve = false;
			bbyesnopage.SetActive (false);
			alldata.bbpenal.SetActive (false);
			bbdetail.SetActive (false);
			print ("inreceive");
		} else if (isdr) {
			bankmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + bankcontact1 + "&message=Hi%20I%20am%20" + tname + "%20Patient%20Name%20" + alldata.bbpetiname + "%20want%20to%20do%20some%20tests%20My%20contact%20no%20is%20" + mymobile + "&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			bankrequest = "http://www.healthportal.example/apis/submit_inquiry?inquiryto=Blood-Bank&inquiry_for=&receiverid=" + bankcontact1 + "&senderid=" + mymobile + "&description=" + alldata.bbpetiname + "%20," + alldata.bbpetiage + "%20," + alldata.bbpetidisc;
			StartCoroutine (checkmsg (bankmsg));
			StartCoroutine (forbbrequest (bankrequest));
			bbyesnopage.SetActive (false);
			alldata.bbpenal.SetActive (false);
			bbdetail.SetActive (false);

			print ("isdr");
		}

	}

	/// <summary>
	/// Submits the inquiry without checking the reply body. When the request finishes it closes
	/// whichever doctor form is open, checking the blood-bank form first, so at most one form
	/// closes per call.
	/// </summary>
	IEnumerator forbbrequest(string request){
		WWW www = new WWW (request);
		yield return www;
		if (www.isDone) {
			if (alldata.drpageforbb.activeSelf) {
				alldata.drpageforbb.SetActive (false);
			} else if(alldata.drpageforlab.activeSelf){
				alldata.drpageforlab.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Same start-then-clear order as GetallLab, for medical camps.
	/// </summary>
	public void GetAllCamp(string pincode){
		string campstring = "http://www.healthportal.example/apis/get_all_camp_by_state?pincode="+pincode;
		StartCoroutine (allcamp(campstring));
		if (allcamp_obj.Count > 0) {
			for (int i = 0; i < allcamp_obj.Count; i++) {
				Destroy (allcamp_obj [i].gameObject);
			}
			allcamp_obj.Clear ();
		}
	}
	/// <summary>
	/// Builds one row per camp and also writes each row's numbers into medicontact1 and
	/// medicontact2. After the loop they hold the last row's numbers until Campbytheirid replaces
	/// them. The template and messagebox are hidden whether or not the list was empty.
	/// </summary>
	IEnumerator allcamp(string campurl){
		WWW www = new WWW (campurl);
		yield return www;

		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkforlab (tempstring);
			if(tempbool){
				IDictionary reply = (IDictionary)Json.Deserialize(tempstring);
				IList linkobject = (IList)reply["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string campname = string.Empty + modellinkarray ["name"];
						string camplocation = string.Empty + modellinkarray ["location"];
						string campid = string.Empty + modellinkarray ["campid"];
						string campcontact1 = string.Empty + modellinkarray ["phonenumber"];
						string campcontact2 = string.Empty + modellinkarray ["phonenumber2"];
						campname = campname.Replace ("%20", " ");
						medicontact1 = campcontact1;
						medicontact2 = campcontact2;
						camplocation = camplocation.Replace ("%20", " ");
						inst_obj = Instantiate (campprefab);
						inst_obj.transform.SetParent (campparent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = campprefab.transform.localPosition;
						allcamp_obj.Add (inst_obj);
						inst_obj.SetActive (true);
						inst_obj.GetComponent<myvalue> ().medicampid = campid;
						inst_obj.GetComponent<myvalue> ().medicampname = campname;
						inst_obj.GetComponent<myvalue> ().medicampcontactno1 = campcontact1;
						inst_obj.GetComponent<myvalue> ().medicampcontact2= campcontact2;
						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = campname;
						inst_obj.transform.GetChild (1).GetComponent<Text> ().text = camplocation;
						i++;
					}
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Medical Camp, Please select other pincode of nearby city";
						Invoke("closenetpage",2.5f);
					}
				}
				campprefab.SetActive (false);
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
		}

	}

	/// <summary>
	/// Fetches the camp list for the pincode again; Campbytheirid picks the row whose campid
	/// matches.
	/// </summary>
	public void GetCampByid(string campid,string pincode){
		string campstring = "http://www.healthportal.example/apis/get_all_camp_by_state?pincode="+pincode;
		StartCoroutine (Campbytheirid (campstring, campid));
	}

	/// <summary>
	/// Fills campdetail from the matching row: name, owner, location, start date and end date go
	/// into children 0, 1, 4, 6 and 7 of child 1. It also sets campname and medicontact1, which
	/// sendmsg reads. A failed status shows "Server Error".
	/// </summary>
	IEnumerator Campbytheirid(string campurl,string campid){
		WWW www = new WWW (campurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkforlab (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string id = string.Empty + modellinkarray ["campid"];
					print (id);
					print (campid);
					if (id == campid) {
						string campname1 = string.Empty + modellinkarray ["name"];
						string campowner = string.Empty + modellinkarray ["ownername"];
						string camplocation = string.Empty + modellinkarray ["location"];
						string campcontactno1 = string.Empty + modellinkarray ["phonenumber"];
						string campcontactno2 = string.Empty + modellinkarray ["phonenumber2"];
						string campemailid = string.Empty + modellinkarray ["email"];
						string campdate = string.Empty + modellinkarray ["startdate"];
						string campenddate = string.Empty + modellinkarray ["enddate"];
						campowner = campowner.Replace ("%20", " ");
						campname = campname.Replace ("%20", " ");
						camplocation = camplocation.Replace ("%20", " ");
						// campname takes the row's name exactly as received; that text is quoted
						// inside the camp SMS.
						campname = campname1;
						medicontact1 = campcontactno1;
						print (campname);


						campdetail.SetActive (true);
						campdetail.transform.GetChild (1).transform.GetChild(0).GetComponent<Text> ().text = campname1;
						campdetail.transform.GetChild (1).transform.GetChild(1).GetComponent<Text> ().text = campowner;
						campdetail.transform.GetChild (1).transform.GetChild(4).GetComponent<Text> ().text = camplocation;
						campdetail.transform.GetChild (1).transform.GetChild(6).GetComponent<Text> ().text = campdate;
						campdetail.transform.GetChild (1).transform.GetChild(7).GetComponent<Text> ().text = campenddate;
					} 
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	public void campdetailclose(){
		campdetail.SetActive (false);
	}

	public void showcampyesnopage(){
		campyesnopage.SetActive (true);
	}

	public void hidecampyesnopage(){
		campyesnopage.SetActive (false);
	}

	/// <summary>
	/// Sends the camp SMS to medicontact1, quoting campname, both of which the last camp detail
	/// view filled. Nothing is recorded on the server for camps.
	/// </summary>
	public void sendmsg(){
		string tname = PlayerPrefs.GetString ("name");
		string mymobile = PlayerPrefs.GetString ("mobile");

		string campmsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=" + medicontact1 + "&message=Hi%20I%20am%20" + tname + "%20I%20am%20interested%20to%20join%20in%20your%20" + campname + "%20as%20my%20contact%20no%20is%20" + mymobile + "%20Thank%20You%20&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			StartCoroutine (checkmsg (campmsg));
			campyesnopage.SetActive (false);
			campdetail.SetActive (false);
	}

	/// <summary>
	/// The profile fields are appended unescaped, and the pincode argument is not part of the URL.
	/// messagebox is shown after StartCoroutine, which still comes before the coroutine can hide
	/// it, because the coroutine is waiting at its first yield.
	/// </summary>
	public void profile(string tempname,string tempno,string temppincode,string address, string bgroup, string email){
		string profileurl = "http://healthportal.example/apis/updateuserprofile?name=" + tempname + "&bgroup=" + bgroup + "&email=" + email + "&address=" + address + "&mobile=" + tempno;
		print (profileurl);
		StartCoroutine (profileroutine(profileurl));
		messagebox.SetActive (true);
	}

	/// <summary>
	/// On success it assigns panelback as the profile page's clip before Play so that Play runs
	/// that clip, then shows a confirmation for 2.5 seconds.
	/// </summary>
	IEnumerator profileroutine(string profileurl){
		WWW www = new WWW (profileurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				alldata.profilepage.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.profilepage.GetComponent<Animation> ().Play ();
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Data is successfully Update";
				Invoke("closenetpage",2.5f);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Internet Connetction is not available.Please check your internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Updates the lab profile; the email parameter is sent with no value.
	/// </summary>
	public void addlabprofile(string name,string mno,string address, string ownername){
		string url = "http://healthportal.example/apis/updatelabprofile?name=" + name + "&ownername=" + ownername + "&email=" + "&address=" + address + "&mobile=" + mno;
		print (url);
		StartCoroutine (Updateprofile (url));
		messagebox.SetActive (true);

	}

	/// <summary>
	/// On success it also decodes %20 in alldata.namestring and shows it in P_name. That is the
	/// name stored on the holder, not the name passed to addlabprofile.
	/// </summary>
	IEnumerator Updateprofile(string url){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				alldata.labprofile.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.labprofile.GetComponent<Animation> ().Play ();
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Data is successfully Update";
				alldata.namestring = alldata.namestring.Replace ("%20", " ");
				alldata.P_name.text = alldata.namestring;
				Invoke("closenetpage",2.5f);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Internet Connetction is not available.Please check your internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Sends the doctor profile; the ownername argument is sent as dcname.
	/// </summary>
	public void addDrprofile(string name,string mno,string ownername, string degree){
		string url = "http://www.healthportal.example/apis/updatedoctorprofile?name=" + name +  "&dcname=" + ownername + "&degree="+ degree + "&mobile=" + mno;
		print (url);
		StartCoroutine (UpdateDrprofile (url));
		messagebox.SetActive (true);
	}
	/// <summary>
	/// Same result handling as profileroutine, with the doctor profile page slid back on success.
	/// </summary>
	IEnumerator UpdateDrprofile(string url){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				alldata.drprofile.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.drprofile.GetComponent<Animation> ().Play ();
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Data is successfully Update";
				Invoke("closenetpage",2.5f);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Internet Connetction is not available.Please check your internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Asks the server to turn this mobile's account back into a plain user; MakeotherToUser
	/// switches the menu when the reply says "Successfully".
	/// </summary>
	public void makeuser(string mno){
		string url = "http://healthportal.example/apis/makemeuser?mobile=" + mno ;
		print (url);
		StartCoroutine (MakeotherToUser(url));
		messagebox.SetActive (true);
	}

	/// <summary>
	/// Success saves type "User" and rearranges the menu. The list buttons and make-lab and
	/// make-doctor are shown, and the request, inquiry and make-user buttons are hidden. Then pos3,
	/// pos6 and pos7 take y values from the posup presets and are applied to makedrbtn, helpBtn and
	/// testinfoBtn. The pos vectors live on alldata, so the new y values remain for later layouts.
	/// </summary>
	IEnumerator MakeotherToUser(string url){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkformakeuser (tempstring);
			print (tempstring);
			if (tempbool) {
				typeofuser = "User";
				PlayerPrefs.SetString ("type", typeofuser);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Successfully Register As User";
				Invoke("closenetpage",2.5f);
				alldata.alllabbtn.SetActive (true);
				alldata.allbankbtn.SetActive (true);
				alldata.allcampbtn.SetActive (true);
				alldata.labreqbtn.SetActive (false);
				alldata.drreqbtn.SetActive (false);
				alldata.makelabbtn.SetActive (true);
				alldata.makedrbtn.SetActive (true);
				alldata.makeuserbtn.SetActive (false);
				alldata.changebtn.SetActive (true);
				alldata.planmedicampbtn.SetActive (false);

				alldata.sendinqlistbtn.SetActive (false);
				alldata.listofinqbtn.SetActive (false);
				// Vector3 is a struct: y is changed on alldata's stored copy and the whole vector
				// is then assigned to localPosition, because setting localPosition.y directly does
				// not compile.
				alldata.pos3.y = alldata.posup_3;
				alldata.pos6.y = alldata.posup_4;
				alldata.pos7.y = alldata.posup_1;
				alldata.makedrbtn.transform.localPosition = alldata.pos3;
				alldata.helpBtn.localPosition = alldata.pos6;
				alldata.testinfoBtn.localPosition = alldata.pos7;
				isdr = false;
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);

			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Internet Connection. Please check your Internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Shows messagebox and uses the same start-then-clear order as the other lists.
	/// </summary>
	public void Getallnews(string pincode)
	{
		string newsurl = "http://healthportal.example/apis/get_all_news_by_pincode_by_state?pincode="+pincode;
		messagebox.SetActive (true);
		StartCoroutine (fornews (newsurl));

		if (allnews_obj.Count > 0) {
			
			for (int i = 0; i < allnews_obj.Count; i++) {
				Destroy (allnews_obj[i].gameObject);
			}
			print ("123");
			allnews_obj.Clear ();
		}
	}

	/// <summary>
	/// Builds one row per news item showing only the title; the id, title and description are kept
	/// on myvalue. An empty Response leaves the list blank with no banner.
	/// </summary>
	IEnumerator fornews(string newsurl){
		WWW www = new WWW (newsurl);
		yield return www;

		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkfornews (tempstring);
			if(tempbool){
				IDictionary reply = (IDictionary)Json.Deserialize(tempstring);
				IList linkobject = (IList)reply["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string newsid = string.Empty + modellinkarray ["newsid"];
					string newstitle = string.Empty + modellinkarray ["title"];
					string newsdisc = string.Empty + modellinkarray ["descr"];

					inst_obj = Instantiate (newsprefab);
					inst_obj.transform.SetParent (newsparent);
					inst_obj.transform.localScale = Vector3.one;
					inst_obj.transform.localPosition = newsprefab.transform.localPosition;
					allnews_obj.Add (inst_obj);
					inst_obj.SetActive (true);
					inst_obj.GetComponent<myvalue> ().newsid = newsid;
					inst_obj.GetComponent<myvalue> ().newstitle = newstitle;
					inst_obj.GetComponent<myvalue> ().newsdisc = newsdisc;
					inst_obj.transform.GetChild (0).GetComponent<Text> ().text = newstitle;
					i++;
				}
				newsprefab.SetActive (false);
				messagebox.SetActive (false);
			}else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
		}
	}

	/// <summary>
	/// Fetches the news list for the pincode again; newsdetail finds the item by newsid.
	/// </summary>
	public void newsbyid(string newsid,string pincode){
		string newsstring1 = "http://healthportal.example/apis/get_all_news_by_pincode_by_state?pincode="+pincode;
		StartCoroutine (newsdetail (newsstring1,newsid));
	}

	/// <summary>
	/// Fills the detail page for the matching news id with title, date and description. It then
	/// downloads the photo from newsimageurl plus the photo field and sets it as the page image.
	/// The download is awaited inside the loop, so the remaining rows are compared only after it
	/// completes.
	/// </summary>
	IEnumerator newsdetail(string url,string newsid1){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkfornews (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string newsid = string.Empty + modellinkarray ["newsid"];
					if (newsid == newsid1) {
						string newstitle = string.Empty + modellinkarray ["title"];
						string newsdisc = string.Empty + modellinkarray ["descr"];
						string newsdate = string.Empty + modellinkarray ["newsdate"];


						newsdetailpage.SetActive (true);
						newsdetailpage.transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ().text = newstitle;
						newsdetailpage.transform.GetChild (1).transform.GetChild (1).transform.GetChild (0).transform.GetChild (1).GetComponent<Text> ().text = newsdate;
						newsdetailpage.transform.GetChild (1).transform.GetChild (1).transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ().text = newsdisc;

						string Current_image = string.Empty + modellinkarray ["photo"];
						string tempimageurl = newsimageurl + Current_image;
						print (tempimageurl);
						WWW www1 = new WWW (tempimageurl);

						yield return www1;
						Texture2D image = www1.texture;
						print (image.name);
						if (www1.error != null) {
							yield return null;
							print (www1.error);
						} else {
							newsdetailpage.transform.GetChild (1).transform.GetChild (1).transform.GetChild (0).transform.GetChild (2).GetComponent<Image> ().sprite = Sprite.Create (image, new Rect (0, 0, image.width, image.height), new Vector2 (0, 0), 1);
							print ("done");
						}

						i++;


					}
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	public void newsdetailclose()
	{
		newsdetailpage.SetActive (false);
	}

	public GameObject otpPage;
	public GameObject termspage;
	public GameObject firstnewspage;
	public GameObject mainpage;
	public GameObject regipage;
	public GameObject newspage1;
	public GameObject otherotpPage;
	public GameObject labyesnopage;
	public GameObject bbyesnopage;
	public GameObject campyesnopage;
	public GameObject testdetailpage;
	/// <summary>
	/// Shared status banner: child 2 is shown for connection problems and hidden for server
	/// replies, and child 3 holds the text. Callers pair it with Invoke of closenetpage.
	/// </summary>
	public GameObject netclosepage;
	/// <summary>
	/// Shown while list and form requests run; each handler hides it again on its own paths.
	/// </summary>
	public GameObject messagebox;
	public GameObject labdetail;
	public GameObject bbdetail;
	public GameObject campdetail;
	public GameObject newsdetailpage;
	public GameObject msgdetailpage;
	public GameObject drdetailpage;
	public InputField cityinput;
	public AllDataHolder alldata;
	/// <summary>
	/// Set by Campbytheirid and quoted by sendmsg.
	/// </summary>
	public string campname;
	public string tostoreotherpincode;
	[HideInInspector]
	public List<string> cityids = new List<string>();

	public bool isNodataforlab;
	public bool isNodataforbb;
	public bool isNodataforcamp;

	/// <summary>
	/// Shows messagebox and checks the pincode against the city service before any list is
	/// refreshed.
	/// </summary>
	public void changecity(string pincode){
		string citystring1 = "http://www.healthportal.example/apis/get_all_city_by_pincode?pincode="+pincode;
		messagebox.SetActive (true);
		StartCoroutine (forchangecity (citystring1,pincode));
	} 

	/// <summary>
	/// On "success" it records every row's cityid and stores alldata.changeInputfile's text under
	/// "pincodeforchange". That text is only copied inside the loop, so an empty Response stores
	/// the value held before. It then refreshes the lab, bank and camp lists, sets isstartone so
	/// those refreshes stay silent on empty results, slides the change-city page back and brings in
	/// the lab page.
	/// </summary>
	IEnumerator forchangecity(string cityurl,string pincode){
		WWW www = new WWW (cityurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string tempcityid = string.Empty + modellinkarray ["cityid"];
					cityids.Add (tempcityid);
					tostoreotherpincode = alldata.changeInputfile.text;
				}
				messagebox.SetActive (false);
				PlayerPrefs.SetString ("pincodeforchange", tostoreotherpincode);
				GetallLab (pincode);
				GetAllBank (pincode);
				GetAllCamp (pincode);
				alldata.isstartone = true;
				alldata.changcitypage.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.changcitypage.GetComponent<Animation> ().Play ();
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Successfully change city";
				Invoke("closenetpage",2.5f);
				isNodataforbb = true;
				isNodataforlab = true;
				isNodataforcamp = true;
				alldata.labpage.GetComponent<Animation> ().clip = alldata.panelcome;
				alldata.labpage.GetComponent<Animation> ().Play ();
			} else {
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			netclosepage.SetActive (true);
			messagebox.SetActive (false);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Internet Connection. Please check your Internet connection";
			Invoke("closenetpage",2.5f);
		}

	}

	/// <summary>
	/// Submits a lab or blood-bank registration. labname is sent as name and the person's name as
	/// ownername. typestring is both sent and saved as the local type on success.
	/// </summary>
	public void registerlab(string name,string mno,string pincode,string labname,string labadd,string typestring){
		string reglab = "http://healthportal.example/apis/submit_borl?type="+typestring+"&name="+labname+"&mobile="+mno+"&pincode="+pincode+"&address="+labadd+"&ownername="+name;
		print (reglab);
		messagebox.SetActive (true);
		StartCoroutine (forlabregister (reglab,typestring));
	}

	/// <summary>
	/// Success saves the type and switches the menu to the lab layout: make-user and make-doctor
	/// shown, make-lab, change-city and plan-camp hidden, inquiry list shown. It moves the user,
	/// doctor, help and test-info buttons through the pos presets and shows the values of the
	/// "lbname" and "lbadd" keys in the lab fields. "Already Exist" is tested only after success.
	/// </summary>
	IEnumerator forlabregister(string regilaburl,string typestring){
		WWW www = new WWW (regilaburl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool temptoggle = checkstatus (tempstring);
			print (tempstring);
			if (temptoggle) {
				print (typestring);
				PlayerPrefs.SetString ("type",typestring);
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Successfully Register As Lab";
				Invoke("closenetpage",2.5f);
				alldata.makeuserbtn.SetActive (true);
				alldata.makedrbtn.SetActive (true);
				alldata.planmedicampbtn.SetActive (false);
				alldata.makelabbtn.SetActive (false);
				alldata.changebtn.SetActive (false);
				alldata.pos1.y = alldata.posup_2;
				alldata.pos3.y = alldata.posup_5;
				alldata.pos6.y = alldata.posup_1;
				alldata.pos7.y = alldata.posup_3;
				alldata.userbtn.localPosition = alldata.pos1;
				alldata.drbtn.localPosition = alldata.pos3;
				alldata.helpBtn.localPosition = alldata.pos6;
				alldata.testinfoBtn.localPosition = alldata.pos7;
				alldata.alllabbtn.SetActive (true);
				alldata.allbankbtn.SetActive (true);
				alldata.allcampbtn.SetActive (true);
				alldata.labreqbtn.SetActive (false);
				alldata.drreqbtn.SetActive (false);
				alldata.sendinqlistbtn.SetActive (false);
				alldata.listofinqbtn.SetActive (true);
				isdr = false;
				alldata.regilabpage.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.regilabpage.GetComponent<Animation> ().Play ();
				alldata.labname.text = PlayerPrefs.GetString("lbname");
				alldata.labaddress.text = PlayerPrefs.GetString("lbadd");
				// Setting isstartone silences the no-data banners of later list fills.
				alldata.isstartone = true;
			} else if (tempstring.Contains ("Already Exist")) {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Already Exist";
				Invoke("closenetpage",2.5f);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Internet Connection. Please check your Internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Same submit endpoint as registerlab, with the clinic name and address in the name and
	/// address parameters.
	/// </summary>
	public void registerdr(string name,string mno,string pincode,string clinicname,string clinicadd,string typestring){
		string regidr = "http://healthportal.example/apis/submit_borl?type="+typestring+"&name="+clinicname+"&mobile="+mno+"&pincode="+pincode+"&address="+clinicadd+"&ownername="+name;
		print (regidr);
		messagebox.SetActive (true);
		StartCoroutine (RegiDr (regidr,typestring));
	}

	/// <summary>
	/// Success saves the type, slides the doctor form back and switches to the doctor layout:
	/// plan-camp and sent-inquiries shown, make-doctor and the received-inquiry list hidden, isdr
	/// set. drbtn takes pos3 without pos3 being changed here, so it gets whatever y pos3 already
	/// had.
	/// </summary>
	IEnumerator RegiDr(string regidrurl,string typestring){
		WWW www = new WWW (regidrurl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				print (typestring);
				PlayerPrefs.SetString ("type",typestring);
				alldata.regidrpage.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.regidrpage.GetComponent<Animation> ().Play ();
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Successfully Register As Doctor";
				Invoke("closenetpage",2.5f);
				alldata.alllabbtn.SetActive (true);
				alldata.allbankbtn.SetActive (true);
				alldata.allcampbtn.SetActive (true);
				alldata.labreqbtn.SetActive (false);
				alldata.drreqbtn.SetActive (false);
				alldata.changebtn.SetActive (true);
				alldata.makeuserbtn.SetActive (true);
				alldata.makelabbtn.SetActive (true);
				alldata.planmedicampbtn.SetActive (true);
				alldata.makedrbtn.SetActive (false);

				alldata.sendinqlistbtn.SetActive (true);
				alldata.listofinqbtn.SetActive (false);
				alldata.pos4.y = alldata.posup_1;
				alldata.pos1.y = alldata.posup_3;
				alldata.pos6.y = alldata.posup_7;
				alldata.pos7.y = alldata.posup_4;
				alldata.userbtn.localPosition = alldata.pos1;
				alldata.drbtn.localPosition = alldata.pos3;
				alldata.campplanbtn.localPosition = alldata.pos4;
				alldata.helpBtn.localPosition = alldata.pos6;
				alldata.testinfoBtn.localPosition = alldata.pos7;
				isdr = true;

				alldata.clinicname.text = PlayerPrefs.GetString("cliname");
				alldata.clinicaddress.text = PlayerPrefs.GetString("cliadd");
			} else {
				messagebox.SetActive (false);
				if (tempstring.Contains ("Already Exist")) {
					netclosepage.SetActive (true);
					netclosepage.transform.GetChild (2).gameObject.SetActive (false);
					netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Already Exist";
					Invoke("closenetpage",2.5f);
				} else {
					netclosepage.SetActive (true);
					netclosepage.transform.GetChild (2).gameObject.SetActive (false);
					netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
					Invoke("closenetpage",2.5f);
				}
			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Internet Connection. Please check your Internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Lists the inquiries this mobile received for usertype; the old rows go in the same
	/// start-then-clear order as the other lists.
	/// </summary>
	public void labrequest(string mobile,string usertype){
		string labrequest = "http://healthportal.example/apis/get_inquiry_by_receiver?mobile="+mobile+"&type="+usertype;
		print (mobile);
		messagebox.SetActive (true);
		StartCoroutine (Showlabrequest (labrequest));

		if (allreq_obj.Count > 0) {
			for (int i = 0; i < allreq_obj.Count; i++) {
				Destroy (allreq_obj [i].gameObject);
			}
			print ("123");
			allreq_obj.Clear ();
		}
	}

	/// <summary>
	/// One row per inquiry showing sender name, sender number and creation date. A failed status
	/// shows "Server Error" but leaves messagebox visible.
	/// </summary>
	IEnumerator Showlabrequest(string lrequesturl){
		WWW www = new WWW (lrequesturl);
		print (lrequesturl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print ("labrequest" + tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string senderno = string.Empty + modellinkarray ["senderid"];
						string sendername = string.Empty + modellinkarray ["name"];
						string date = string.Empty + modellinkarray ["createdate"];
						inst_obj = Instantiate (l_reqprefab);
						inst_obj.transform.SetParent (l_reqpatent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = l_reqprefab.transform.localPosition;
						allreq_obj.Add (inst_obj);
						inst_obj.SetActive (true);

						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = sendername;
						inst_obj.transform.GetChild (1).GetComponent<Text> ().text = senderno;
						inst_obj.transform.GetChild (2).GetComponent<Text> ().text = date;

						i++;
					}
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Lab Request";
						Invoke("closenetpage",2.5f);
					}

				}
				l_reqprefab.SetActive (false);
				messagebox.SetActive (false);
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
		}
	}

	[HideInInspector]
	public List<GameObject> alldrreq_obj = new List<GameObject> ();

	public Transform dr_parent;
	public GameObject dr_prefab;


	/// <summary>
	/// Like labrequest for doctor inquiries. The three message lists are cleared too, but only when
	/// there were old rows to destroy.
	/// </summary>
	public void drRequest(string mobile,string usertype){
		string drrequest = "http://healthportal.example/apis/get_inquiry_by_receiver?mobile="+mobile+"&type="+usertype;
		messagebox.SetActive (true);
		StartCoroutine (Showdrrequest (drrequest));

		if (alldrreq_obj.Count > 0) {
			for (int i = 0; i < alldrreq_obj.Count; i++) {
				Destroy (alldrreq_obj [i].gameObject);
			}
			print ("123");
			alldrreq_obj.Clear ();
			allmsgid.Clear ();
			allmsgdate.Clear ();
			allmsgdisc.Clear ();
		}
	}

	/// <summary>
	/// Like Showlabrequest, but it shows ownername and keeps the inquiryid on myvalue so that
	/// getdrdetails can find the row later.
	/// </summary>
	IEnumerator Showdrrequest(string lrequesturl){
		WWW www = new WWW (lrequesturl);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string senderno = string.Empty + modellinkarray ["senderid"];
						string sendername = string.Empty + modellinkarray ["ownername"];
						string inquid = string.Empty + modellinkarray ["inquiryid"];
						string date = string.Empty + modellinkarray ["createdate"];
						inst_obj = Instantiate (dr_prefab);
						inst_obj.transform.SetParent (dr_parent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = dr_prefab.transform.localPosition;
						alldrreq_obj.Add (inst_obj);
						inst_obj.SetActive (true);
						inst_obj.GetComponent<myvalue> ().inqiryid = inquid;

						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = sendername;
						inst_obj.transform.GetChild (1).GetComponent<Text> ().text = senderno;
						inst_obj.transform.GetChild (2).GetComponent<Text> ().text = date;

						i++;
					}
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Doctor Request";
						Invoke("closenetpage",2.5f);
					}
				}
				dr_prefab.SetActive (false);
				messagebox.SetActive (false);
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
		}
	}

	/// <summary>
	/// Fetches the received inquiries again and lets drdetailbyid pick the one with the given id.
	/// </summary>
	public void getdrdetails(string inquriyid,string mobile,string usertype){
		string drrequestdetail = "http://healthportal.example/apis/get_inquiry_by_receiver?mobile="+mobile+"&type="+usertype;
		StartCoroutine (drdetailbyid (drrequestdetail, inquriyid));
	}

	/// <summary>
	/// Splits the description on commas into patient name, age and description, as labyesclick's
	/// doctor path builds it. A description with fewer than three parts throws
	/// IndexOutOfRangeException after the page is already active, so its fields keep earlier text.
	/// </summary>
	IEnumerator drdetailbyid(string url,string inquiryid){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string inquid = string.Empty + modellinkarray ["inquiryid"];
					if (inquid == inquiryid) {
						print ("In condition");
						string ownername = string.Empty + modellinkarray ["ownername"];
						string senderid = string.Empty + modellinkarray ["senderid"];
						string discription = string.Empty + modellinkarray ["description"];
						string[] disdata = discription.Split (',');
						drdetailpage.SetActive (true);
						drdetailpage.transform.GetChild (1).transform.GetChild(1).GetComponent<Text> ().text = ownername;
						drdetailpage.transform.GetChild (1).transform.GetChild(4).GetComponent<Text> ().text = senderid;
						drdetailpage.transform.GetChild (1).transform.GetChild(5).GetComponent<Text> ().text = disdata[0];
						drdetailpage.transform.GetChild (1).transform.GetChild(6).GetComponent<Text> ().text = disdata[1];
						drdetailpage.transform.GetChild (1).transform.GetChild(7).GetComponent<Text> ().text = disdata[2];

						i++;
					} 
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	public void closedrdetailpage(){
		drdetailpage.SetActive (false);
	}

	public Transform msg_parent;
	public GameObject msg_prefab;


	/// <summary>
	/// Builds the visible message list for a pincode and type. It also clears the three parallel
	/// lists so their indexes line up with the new rows.
	/// </summary>
	public void showmessge(string pincode,string type){
		string msgstring = "http://healthportal.example/apis/get_all_message_by_state_and_type?type="+type+"&pincode="+pincode;
		print (msgstring);
		messagebox.SetActive (true);
		StartCoroutine (formessage (msgstring));

		if (allmsg_objs.Count > 0) {
			for (int i = 0; i < allmsg_objs.Count; i++) {
				Destroy (allmsg_objs [i].gameObject);
			}
			print ("123");
			allmsg_objs.Clear ();
			allmsgid.Clear ();
			allmsgdate.Clear ();
			allmsgdisc.Clear ();
		}
	}

	/// <summary>
	/// This overload of the poll's method name builds the visible list. Rows whose "eachmsgid" key
	/// exists are tinted white and the rest cyan; only the User prefix is checked, whatever type
	/// was requested. GetComponentInChildren also searches the row itself, so the first Image
	/// found, the root included, is the one tinted.
	/// </summary>
	IEnumerator formessage(string msgstring){
		WWW www = new WWW (msgstring);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string msgid = string.Empty + modellinkarray ["messageid"];
						string msgname = string.Empty + modellinkarray ["message"];
						string msgdate = string.Empty + modellinkarray ["createdate"];
						inst_obj = Instantiate (msg_prefab);
						inst_obj.transform.SetParent (msg_parent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = msg_prefab.transform.localPosition;
						allmsg_objs.Add (inst_obj);
						allmsgid.Add (msgid);
						allmsgdisc.Add (msgname);
						allmsgdate.Add (msgdate);
						inst_obj.SetActive (true);
						inst_obj.GetComponent<myvalue> ().msgid = msgid;

						if (PlayerPrefs.HasKey ("eachmsgid" + msgid)) {
							inst_obj.GetComponentInChildren<Image> ().color = Color.white;
							print ("Playerprefs has get here");
						} else {
							inst_obj.GetComponentInChildren<Image> ().color = Color.cyan;
							print ("Playerprefs has set here");
						}
						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = msgname;
						i++;
					}
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Message";
						Invoke ("closenetpage", 2.5f);
					}

				}
				msg_prefab.SetActive (false);
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);

			}
		} else {
			messagebox.SetActive (false);
		}
	}

	// A message the poll counted keeps its id under its key until it is opened; then the key stays,
	// empty, so the message is neither counted again nor taken off the count twice.
	public void messageByid(string msgid,string type1){
		// Linear search through allmsgid; the index found also addresses allmsgdisc and
		// allmsgdate. An id that is not in the current list does nothing, and the first match ends
		// the loop.
		for (int i = 0; i < allmsgid.Count; i++) {
			if (allmsgid [i] == msgid) {
				print (msgid);
				if (type1 == "User") {
					if (PlayerPrefs.GetString ("eachmsgid" + msgid) == msgid) {
						PlayerPrefs.SetString ("eachmsgid" + msgid, string.Empty);
						print ("Playerprefs has set here");
						formsgcount--;
						// A count at zero or below blanks the badge instead of showing 0 or a
						// negative number.
						if (formsgcount <= 0) {
							msgcounttext.text = string.Empty;
						} else {
							msgcounttext.text = formsgcount.ToString ();
						}

					}
				} else if (type1 == "Doctor") {
					if (PlayerPrefs.GetString ("eachdrmsgid" + msgid) == msgid) {
						PlayerPrefs.SetString ("eachdrmsgid" + msgid, string.Empty);
						print ("Playerprefs has set here");
						formsgcount--;
						if (formsgcount <= 0) {
							msgcounttext.text = string.Empty;
						} else {
							msgcounttext.text = formsgcount.ToString ();
						}
					}
				} else if (type1 == "Laboratory" || type1 == "Blood-Bank" || type1 == "Both") {
					if (PlayerPrefs.GetString ("eachbbmsgid" + msgid) == msgid) {
						PlayerPrefs.SetString ("eachbbmsgid" + msgid, string.Empty);
						print ("Playerprefs has set here");

						formsgcount--;
						if (formsgcount <= 0) {
							msgcounttext.text = string.Empty;
						} else {
							msgcounttext.text = formsgcount.ToString ();
						}
					}

				}

				// The detail page opens whether or not the count changed, so opening a read
				// message again still shows it.
				msgdetailpage.SetActive (true);
				msgdetailpage.transform.GetChild (1).transform.GetChild (2).GetComponent<Text> ().text = allmsgdisc [i];
				msgdetailpage.transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ().text = allmsgdate [i];
			
				break;
			}
		}

	}

	public void msgclose(){
		msgdetailpage.SetActive (false);
	}

	/// <summary>
	/// Base for ad images; adimage appends each ad's photo file name to it.
	/// </summary>
	public string imageurl = "http://www.healthportal.example/assets/upload/ads/";

	/// <summary>
	/// Camp name, owner, description and address go unescaped into the query; the dates are passed
	/// exactly as given.
	/// </summary>
	public void Addcamp(string campname,string ownername,string campdisc,string campaddr,string pincode,string mobileno,string startdate1,string enddate1){
		string url = "http://healthportal.example/apis/addcamp?campname=" + campname + "&ownername=" + ownername + "&campdesc=" + campdisc + "&mobile=" + mobileno + "&pincode=" + pincode + "&date=" + startdate1 + "&edate=" + enddate1 + "&address=" + campaddr;
		print (url);
		messagebox.SetActive (true);
		StartCoroutine (addcamp1 (url));
	}

	/// <summary>
	/// Success means the body contains "Successfully" (chekcforcampadd); it then slides the
	/// add-camp page back.
	/// </summary>
	IEnumerator addcamp1(string url){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = chekcforcampadd (tempstring);
			print (tempstring);
			if (tempbool) {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Successfully Register the camp";
				Invoke("closenetpage",2.5f);
				alldata.addcamppage.GetComponent<Animation> ().clip = alldata.panelback;
				alldata.addcamppage.GetComponent<Animation> ().Play ();
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
			netclosepage.SetActive (true);
			netclosepage.transform.GetChild (2).gameObject.SetActive (true);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Internet connection. Please check your internet connection";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Always asks for inquiries sent by this mobile with type Doctor, then clears the old rows in
	/// the same order as the other lists.
	/// </summary>
	public void sendinq(string mno){
		string url = "http://healthportal.example/index.php/apis/get_inquiry_by_sender/?mobile=" + mno + "&type=Doctor";
		print (url);
		messagebox.SetActive (true);
		StartCoroutine (sendinqirylist (url));

		if (allsendlist_obj.Count > 0) {
			for (int i = 0; i < allsendlist_obj.Count; i++) {
				Destroy (allsendlist_obj [i].gameObject);
			}
			allsendlist_obj.Clear ();
			print ("clear list");
		}
	}

	/// <summary>
	/// Each row shows the receiver's name from bbname, the receiver's number and the date, and
	/// keeps the inquiryid on myvalue; the sender-named locals hold receiver data.
	/// </summary>
	IEnumerator sendinqirylist(string url){
		WWW www = new WWW (url);
		yield return www;
		if(www.isDone){
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				if (linkobject.Count > 0) {
					foreach (IDictionary modellinkarray in linkobject) {
						string senderno = string.Empty + modellinkarray ["receiverid"];
						string sendername = string.Empty+modellinkarray["bbname"];
						string date = string.Empty+modellinkarray["createdate"];
						string inquid = string.Empty + modellinkarray ["inquiryid"];
						print("in sending requestlist" );
						inst_obj = Instantiate(sendlistprefab);
						inst_obj.transform.SetParent(sendlistpatrent);
						inst_obj.transform.localScale = Vector3.one;
						inst_obj.transform.localPosition = sendlistprefab.transform.localPosition;
						allsendlist_obj.Add(inst_obj);
						inst_obj.SetActive(true);
						inst_obj.GetComponent<myvalue> ().sendinqid = inquid;
						inst_obj.transform.GetChild (0).GetComponent<Text> ().text = sendername;
						inst_obj.transform.GetChild (1).GetComponent<Text> ().text = senderno;
						inst_obj.transform.GetChild (2).GetComponent<Text> ().text = date;
						i++;
					}
				} else {
					if (!alldata.isstartone) {
						netclosepage.SetActive (true);
						messagebox.SetActive (false);
						netclosepage.transform.GetChild (2).gameObject.SetActive (false);
						netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "No Data found for Send Request";
						Invoke("closenetpage",2.5f);
					}
				}
				sendlistprefab.SetActive(false);
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}else{
			messagebox.SetActive (false);
		}
	}

	/// <summary>
	/// Fetches the sent inquiries for mobile and type again; viewsendinquiryById picks the one with
	/// the given id.
	/// </summary>
	public void sendinqbyid(string sendinqid,string mno,string type){
		string sendinqdetail = "http://healthportal.example/index.php/apis/get_inquiry_by_sender/?mobile="+mno+"&type="+type;
		StartCoroutine (viewsendinquiryById (sendinqdetail, sendinqid));
	}

	/// <summary>
	/// Like drdetailbyid but for sent inquiries: %20 is decoded in ownername and in the third
	/// description part. At least three comma parts are needed or the indexing throws.
	/// </summary>
	IEnumerator viewsendinquiryById(string url,string sendinqid){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			print (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string inquid = string.Empty + modellinkarray ["inquiryid"];
					if (inquid == sendinqid) {
						print ("In condition");
						string ownername = string.Empty + modellinkarray ["ownername"];
						string senderid = string.Empty + modellinkarray ["senderid"];
						string discription = string.Empty + modellinkarray ["description"];
						print (discription);
						string[] disdata = discription.Split(',');
						ownername = ownername.Replace ("%20", " ");
						disdata [2] = disdata [2].Replace ("%20", " ");
						drdetailpage.SetActive (true);
						drdetailpage.transform.GetChild (1).transform.GetChild(1).GetComponent<Text> ().text = ownername;
						drdetailpage.transform.GetChild (1).transform.GetChild(4).GetComponent<Text> ().text = senderid;
						drdetailpage.transform.GetChild (1).transform.GetChild(5).GetComponent<Text> ().text = disdata[0];
						drdetailpage.transform.GetChild (1).transform.GetChild(6).GetComponent<Text> ().text = disdata[1];
						drdetailpage.transform.GetChild (1).transform.GetChild(7).GetComponent<Text> ().text = disdata[2];

						i++;
					} 
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	/// <summary>
	/// Asks the server whether the mobile is registered before any code is sent, and sets isfakeno
	/// the same way Getdata does.
	/// </summary>
	public void ReRegister(string remno){
		string againstring = "http://healthportal.example/apis/isexist?mobile=" + remno;
		if (remno == "5550000001") {
			isfakeno = true;
		} else {
			isfakeno = false;
		}
		print (remno);
		print (isfakeno);
		StartCoroutine (Againregister (againstring,remno));
	}

	/// <summary>
	/// Completetask reads it; nothing in this class sets it to true.
	/// </summary>
	public static bool isreRegi;
	/// <summary>
	/// Static doctor flag: set by doctor registration and by the doctor confirm routes, cleared by
	/// the user and lab routes. It selects the doctor branches in labyesclick and bbyesbtnclick.
	/// </summary>
	public static bool isdr;
	/// <summary>
	/// Profile captured during re-registration; completeregi and Completetask write it to
	/// PlayerPrefs.
	/// </summary>
	private string rename;
	private string remobile;
	private string repincode;
	private string retype;
	/// <summary>
	/// Success is judged by "Success" with a capital S (checforreragi). For each Response row it
	/// sends a code and captures name, pincode and mobile. With two rows, two codes go out, and
	/// only the second is saved under "otpno"; the second row's profile is kept. A reply that
	/// contains neither "Success" nor "Not Found." shows nothing.
	/// </summary>
	IEnumerator Againregister(string reurl,string remno){
		WWW www = new WWW (reurl);
		yield return www;
		if(www.isDone){
			string tempstring = www.text;
			bool tempbool = checforreragi (tempstring);
			print (tempstring);
			print (tempbool);
			if(tempbool){
				IDictionary reply = (IDictionary)Json.Deserialize(tempstring);
				IList linkobject = (IList)reply["Response"];

				foreach (IDictionary modellinkarray in linkobject) {
					string pincode = string.Empty+modellinkarray["pincode"];
					string name = string.Empty+modellinkarray["name"];
					string mobile = string.Empty+modellinkarray["mobile"];
					sendotherotp1(remno);
					rename = name;
					repincode = pincode;
					remobile = mobile;
					print ("invalue");
				}
			} else if(tempstring.Contains("Not Found.")){
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "User Not Found. Please Go back and make registration";
				Invoke("closenetpage",2.5f);
			}
		} else {
			netclosepage.SetActive (true);
			messagebox.SetActive (false);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Not Found";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Sends the code and fetches the account type at the same time. The two requests can finish in
	/// either order, so retype is set only once gettypeofmno completes.
	/// </summary>
	private void sendotherotp1(string remno){
		string gettypestring = "http://healthportal.example/apis/get_type?mobile=" + remno;


		if (!isfakeno) {
			rndno = GetSecureRandom (1000, 9999);
			PlayerPrefs.SetInt("otpno",rndno);
			string otpmsgstring = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles="+ remno+"&message=Your%20FenlaNex%20OTP%20No%20is%20"+rndno.ToString()+"&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			otpcount++;
			print ("send otp");
			StartCoroutine (Sendreotpmsg(otpmsgstring));
			StartCoroutine (gettypeofmno (gettypestring));
		}else {
			string mymsg = "http://bulk-sms.erainfosys.com/api/sendhttp.php?authkey=YOUR_SMS_AUTH_KEY&mobiles=5550000002&message=Apple%20starts%20testing%20App%20&sender=YOUR_SENDER_ID&route=4&country=91&response=json";
			StartCoroutine (Sendreotpmsg (mymsg));
			StartCoroutine (gettypeofmno (gettypestring));
		}
	}

	/// <summary>
	/// A "success" reply swaps otherotpPage for otpPage; any other reply shows the "OTP No is not
	/// match" text.
	/// </summary>
	IEnumerator Sendreotpmsg(string otpmsgstring){
		WWW www = new WWW (otpmsgstring);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				otpPage.SetActive (true);
				otherotpPage.SetActive (false);
				print ("inotp");
			} else {
				netclosepage.SetActive (true);
				messagebox.SetActive (false);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "OTP No is not match";
				Invoke("closenetpage",2.5f);
			}
		} else {
			netclosepage.SetActive (true);
			messagebox.SetActive (false);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Not Found";
			Invoke("closenetpage",2.5f);
		}

	}

	/// <summary>
	/// Keeps the Type of the last Response row in retype for completeregi.
	/// </summary>
	IEnumerator gettypeofmno(string url){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkfortype (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];

				foreach (IDictionary modellinkarray in linkobject) {
					string type = string.Empty + modellinkarray ["Type"];
					retype = type;
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}

		} else {
			netclosepage.SetActive (true);
			messagebox.SetActive (false);
			netclosepage.transform.GetChild (2).gameObject.SetActive (false);
			netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Not Found";
			Invoke("closenetpage",2.5f);
		}
	}

	/// <summary>
	/// Compares alldata.otpno with the saved code; a match confirms alldata.mnostring on the
	/// server. A mismatch shows nothing.
	/// </summary>
	public void reotpcompare(){
		int savedotpno = PlayerPrefs.GetInt("otpno");
		if(savedotpno == alldata.otpno){
			string conformotp = "http://healthportal.example/apis/update_user_status?mobile=" + AllDataHolder.alldata.mnostring;
			StartCoroutine (reactivestatue (conformotp));
			print ("otp no is match");
		}
		print ("otp comperision");
	}

	/// <summary>
	/// Only a "success" reply acts: it calls completeregi. Any other reply leaves the pages as they
	/// are.
	/// </summary>
	IEnumerator reactivestatue(string conformotp){
		WWW www = new WWW (conformotp);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatus (tempstring);
			if (tempbool) {
				completeregi ();
				print ("insuccess");
			}
		}
	}
	/// <summary>
	/// Saves the captured profile and fetched type, opens termspage, deletes "otpno" and closes
	/// otherotpPage.
	/// </summary>
	private void completeregi(){
		PlayerPrefs.SetString ("name", rename);
		PlayerPrefs.SetString ("mobile", remobile);
		PlayerPrefs.SetString ("pincode1", repincode);

		typeofuser = retype;
		PlayerPrefs.SetString ("type", typeofuser);

		print (alldata.pincodestring);

		termspage.SetActive (true);

		PlayerPrefs.DeleteKey ("otpno");
		otherotpPage.SetActive (false);
		isotpdone = false;
		print ("The Task is complete");
	}

	/// <summary>
	/// Test catalogue request without a pincode, using the same start-then-clear order as the other
	/// lists.
	/// </summary>
	public void Getalllabtest(){
		
		string labtest = "http://healthportal.example/apis/get_all_test";
		messagebox.SetActive (true);
		StartCoroutine (forlabtest (labtest));
		if (alllabtest_obj.Count > 0) {

			for (int i = 0; i < alllabtest_obj.Count; i++) {
				Destroy (alllabtest_obj[i].gameObject);
			}
			print ("123");
			alllabtest_obj.Clear ();
		}
	}

	/// <summary>
	/// One row per test showing its name; the id, name and description are kept on myvalue.
	/// </summary>
	IEnumerator forlabtest(string labtesturl){
		WWW www = new WWW (labtesturl);
		yield return www;

		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatusforlabtest (tempstring);
			if(tempbool){
				IDictionary reply = (IDictionary)Json.Deserialize(tempstring);
				IList linkobject = (IList)reply["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string labtestid = string.Empty + modellinkarray ["testid"];
					string labtestname = string.Empty + modellinkarray ["name"];
					string labtestdisc = string.Empty + modellinkarray ["descr"];

					inst_obj = Instantiate (labtestprefab);
					inst_obj.transform.SetParent (labtestparent);
					inst_obj.transform.localScale = Vector3.one;
					inst_obj.transform.localPosition = labtestprefab.transform.localPosition;
					alllabtest_obj.Add (inst_obj);
					inst_obj.SetActive (true);
					inst_obj.GetComponent<myvalue> ().labtestid = labtestid;
					inst_obj.GetComponent<myvalue> ().labtestname = labtestname;
					inst_obj.GetComponent<myvalue> ().labtestdetail = labtestdisc;
					inst_obj.transform.GetChild (0).GetComponent<Text> ().text = labtestname;

					i++;
				}
				labtestprefab.SetActive (false);
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
		}
	}


	public void labtestbyid(string labtestid){
		string labteststring = "http://healthportal.example/apis/get_test_detail?testid="+labtestid;
		StartCoroutine (labtestdetail(labteststring,labtestid));
	}

	/// <summary>
	/// Requests one test's detail by id and still filters the Response rows by testid before
	/// filling testdetailpage.
	/// </summary>
	IEnumerator labtestdetail (string url,string labtestid){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatusforlabtest (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string lbtestid =string.Empty + modellinkarray["testid"];
					if(lbtestid == labtestid){
						string lbtestname = string.Empty + modellinkarray["name"];
						string lbtestdetail = string.Empty + modellinkarray["descr"];
						testdetailpage.SetActive (true);
						testdetailpage.transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ().text = lbtestname;
						testdetailpage.transform.GetChild (1).transform.GetChild (1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = lbtestdetail;
						i++;
					}
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	public void testdetailclose(){
		testdetailpage.SetActive (false);
	}

	/// <summary>
	/// Disease catalogue request, same pattern as Getalllabtest.
	/// </summary>
	public void Getalldieasestest(){

		string diseasetest = "http://healthportal.example/apis/get_all_disease";
		messagebox.SetActive (true);
		StartCoroutine (fordieasetest (diseasetest));
		if (alldieasetest_obj.Count > 0) {

			for (int i = 0; i < alldieasetest_obj.Count; i++) {
				Destroy (alldieasetest_obj[i].gameObject);
			}
			print ("123");
			alldieasetest_obj.Clear ();
		}
	}

	/// <summary>
	/// One row per disease showing its name; the id, name and description are kept on myvalue.
	/// </summary>
	IEnumerator fordieasetest(string dieasetesturl){
		WWW www = new WWW (dieasetesturl);
		yield return www;

		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatusforlabtest (tempstring);
			if(tempbool){
				IDictionary reply = (IDictionary)Json.Deserialize(tempstring);
				IList linkobject = (IList)reply["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string distestid = string.Empty + modellinkarray ["diseaseid"];
					string distestname = string.Empty + modellinkarray ["name"];
					string distestdiscr = string.Empty + modellinkarray ["descr"];

					inst_obj = Instantiate (diseasetestprefab);
					inst_obj.transform.SetParent (diseasetestparent);
					inst_obj.transform.localScale = Vector3.one;
					inst_obj.transform.localPosition = diseasetestprefab.transform.localPosition;
					alldieasetest_obj.Add (inst_obj);
					inst_obj.SetActive (true);
					inst_obj.GetComponent<myvalue> ().dieasetestid = distestid;
					inst_obj.GetComponent<myvalue> ().dieasetestname = distestname;
					inst_obj.GetComponent<myvalue> ().dieasetestdetail = distestdiscr;
					inst_obj.transform.GetChild (0).GetComponent<Text> ().text = distestname;

					i++;
				}
				diseasetestprefab.SetActive (false);
				messagebox.SetActive (false);
			} else {
				messagebox.SetActive (false);
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		} else {
			messagebox.SetActive (false);
		}
	}


	public void dieasetestbyid(string diseasetestid){
		string distest = "http://healthportal.example/apis/get_disease_detail?diseaseid="+diseasetestid;
		StartCoroutine (diseasetestdetials(distest,diseasetestid));
	}

	/// <summary>
	/// Fills the same testdetailpage as labtestdetail, from the row whose diseaseid matches.
	/// </summary>
	IEnumerator diseasetestdetials (string url,string diseasetestid){
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone) {
			string tempstring = www.text;
			bool tempbool = checkstatusforlabtest (tempstring);
			if (tempbool) {
				IDictionary reply = (IDictionary)Json.Deserialize (tempstring);
				IList linkobject = (IList)reply ["Response"];
				foreach (IDictionary modellinkarray in linkobject) {
					string distestid =string.Empty + modellinkarray["diseaseid"];
					if(distestid == diseasetestid){
						string distestname = string.Empty + modellinkarray["name"];
						string distestdetail = string.Empty + modellinkarray["descr"];
						testdetailpage.SetActive (true);
						testdetailpage.transform.GetChild (1).transform.GetChild (0).GetComponent<Text> ().text = distestname;
						testdetailpage.transform.GetChild (1).transform.GetChild (1).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = distestdetail;
						i++;
					}
				}
			} else {
				netclosepage.SetActive (true);
				netclosepage.transform.GetChild (2).gameObject.SetActive (false);
				netclosepage.transform.GetChild (3).GetComponent<Text> ().text = "Server Error";
				Invoke("closenetpage",2.5f);
			}
		}
	}

	/// <summary>
	/// The status checks below are case-sensitive substring tests on the raw body, run before any
	/// parsing, so the word anywhere in the reply counts. The lowercase "success" variants differ
	/// from those that want "Successfully" or "Success".
	/// </summary>
	private bool checkstatusforlabtest(string tempstring){
		if (tempstring.Contains ("success")) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// General status test used by most request handlers.
	/// </summary>
	bool checkstatus(string tempstring){
		if(tempstring.Contains("success")){
			return true;
		}
		return false;
	}

	bool checkotpstatus(string tempstring){
		if (tempstring.Contains ("success")) {
			return true;
		}
		return false;
	}

	bool showotpstatus(string tempstring){
		if (tempstring.Contains ("success")) {
			return true;
		}
		return false;
	}

	bool checkforlab(string tempstring){
		if (tempstring.Contains ("success")) {
			return true;
		}
		return false;
	}

	bool checkfornews(string tempstring){
		if (tempstring.Contains ("success")) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Requires "Successfully" with a capital S; a body with only lowercase "success" fails.
	/// </summary>
	bool chekcforcampadd(string tempstring){
		if (tempstring.Contains ("Successfully")) {
			return true;
		}
		return false;
	}

	bool checkforreReg(string tempstring){
		if(tempstring.Contains("success")){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Looks for "Success" with a capital S, so on the same body it can disagree with checkstatus.
	/// </summary>
	bool checforreragi(string tempstring){
		if(tempstring.Contains("Success")){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same "Successfully" test as chekcforcampadd, used for the make-user reply.
	/// </summary>
	bool checkformakeuser(string tempstring){
		if (tempstring.Contains ("Successfully")) {
			return true;
		}
		return false;
	}

	bool checkfortype(string tempstring){
		if (tempstring.Contains ("success")) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Inverse sense: true unless the body contains "Host not found".
	/// </summary>
	bool netcheck(string tempstring){
		if (tempstring.Contains ("Host not found")) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Target of every Invoke of closenetpage. CancelInvoke drops all other pending closes, so the
	/// first timer to fire hides whichever banner is showing. Example: banner A at 0 s and banner B
	/// at 2 s; A's timer fires at 2.5 s, hides B and cancels B's 4.5 s call, so B shows for about
	/// half a second.
	/// </summary>
	void closenetpage(){
		netclosepage.SetActive (false);
		CancelInvoke ("closenetpage");
	}

	/// <summary>
	/// Closes the doctor's lab patient form; forbbrequest also closes it when an inquiry finishes.
	/// </summary>
	public void labdrpageclose(){
		alldata.drpageforlab.SetActive (false);
	}

	/// <summary>
	/// Closes the doctor's blood-bank patient form, which forbbrequest checks first.
	/// </summary>
	public void bbdrpageclose(){
		alldata.drpageforbb.SetActive (false);
	}
}

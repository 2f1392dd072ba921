/*
 * Covers the path from start-up to the main screen against the portal: registration sends a
 * four-digit code by text message, and the code check saves the user to PlayerPrefs before the
 * terms and main pages. Re-registration by number restores the server's name, pincode and account
 * type instead of local values. The main screen differs by account type in which buttons it shows,
 * where they sit and which lists it loads. Code always reads the portal's most recent message, so
 * a resend must be followed by that newer code.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Start-up, registration, the code check, re-registration, terms and the main screen, against the
// portal stand-in (JOBS.md 1 to 6).
public class RegistrationTests : AppTest
{
	/// <summary>
	/// Reads the four saved keys in fixed order, and GetString gives an empty string for any
	/// missing key.
	/// </summary>
	static string[] Prefs => new[] { "name", "mobile", "pincode1", "type" }.Select (PlayerPrefs.GetString).ToArray ();

	[Fact]
	public void StartsOnTheRegistrationPageWithoutWarning ()
	{
		Assert.Null (Popup);
		// At start the only active page is registration and no popup is up.
		Assert.Equal (new[] { "regipage" }, AllDataHolder.alldata.Allpage.Where (page => page.activeSelf).Select (page => page.name));
	}

	[Fact]
	public void RegistrationTextsACodeAndOpensTheCodePage ()
	{
		Do ("type nameinput Asha Rao", "click AllDataHolder.nameclick", "type mnoinput 9876543210", "click AllDataHolder.mobileclick",
			"type pincodeinput 411001", "click AllDataHolder.pincodeclick");
		// Called directly and checked before Host.Settle, so the loading box is seen while the
		// request is still pending.
		AllDataHolder.alldata.ForRegistration ();
		Assert.Equal ("Loading...", Text ("messagebox", 3));
		Host.Settle ();
		Assert.Equal ("9876543210", LastSms ["to"]);
		Assert.Matches ("OTP No is \\d{4}$", LastSms ["text"]);
		Assert.True (Shown ("otppage"));
		Assert.False (Shown ("regipage") || Shown ("messagebox"));
		// After a successful send, the three inputs are reset to their label texts.
		Assert.Equal (new[] { "Name", "Phone Number", "Pincode" }, new[] { "nameinput", "mnoinput", "pincodeinput" }.Select (name => Obj (name).GetComponent<InputField> ().text));
		Assert.Equal (("Asha Rao", "User"), (portal.data ["users"].Single () ["name"], portal.data ["users"].Single () ["Type"]));
		Register ("Asha Rao", "9876543210");
		// Registering the same number again is refused by the portal's reply.
		Assert.Equal ("User Already Registered.", Popup);
	}

	[Fact]
	public void ResentCodeOpensTheTermsAndSavesTheUser ()
	{
		Register ("Asha Rao", "9876543210");
		Do ("click AllApi.resendotp");
		// The resend adds a second message to the same number, and Code then takes its code from
		// that newer message.
		Assert.Equal (2, portal.data ["sms"].Count (sms => sms ["to"] == "9876543210"));
		Do ("type otpinput " + Code, "click AllDataHolder.Getoptno", "click AllApi.otpcompare");
		Assert.True (Shown ("termspage"));
		Assert.False (Shown ("otppage"));
		// The name is saved URL-encoded, so its space is stored as %20.
		Assert.Equal (new[] { "Asha%20Rao", "9876543210", "411001", "User" }, Prefs);
		Assert.Equal ("yes", portal.data ["users"].Single () ["verified"]);
	}

	[Fact]
	public void ReviewNumberTakesCodeZero ()
	{
		Register ("Review", "5550000001");
		// For this number, the code message goes to a different number than the one entered.
		Assert.Equal ("5550000002", LastSms ["to"]);
		Do ("type otpinput 1234", "click AllDataHolder.Getoptno", "click AllApi.otpcompare");
		// A wrong code is refused, and 0000 is then accepted for this number.
		Assert.Equal ("Please Enter Correct OTP No", Popup);
		Do ("type otpinput 0000", "click AllDataHolder.Getoptno", "click AllApi.otpcompare");
		Assert.True (Shown ("termspage"));
	}

	[Fact]
	public void KnownNumberComesBackWithTheServersDetails ()
	{
		SignIn ("Asha Rao", "9876543210", "560001");
		RegisterLab ("Garden Labs", "Park Road");
		Do ("click AllDataHolder.logout", "click reotpbtn/showpage.reotp");
		Assert.True (Shown ("reotppage"));
		Do ("type reRegiinput 9876543210", "click reotpbtn/showpage.forreRegistation", "click reotpbtn/showpage.forotherreg");
		Assert.Equal ("9876543210", LastSms ["to"]);
		Assert.True (Shown ("otppage"));
		Assert.False (Shown ("reotppage"));
		Do ("type otpinput " + Code, "click AllDataHolder.Getoptno", "click AllApi.otpcompare");
		Assert.True (Shown ("termspage"));
		// Registering a lab changed the account on the server, so coming back restores the type
		// Laboratory and the original pincode from the server.
		Assert.Equal (new[] { "Asha Rao", "9876543210", "560001", "Laboratory" }, Prefs);
	}

	[Fact]
	public void UnknownNumberIsRefusedAndReotpcompareKeepsTheServersType ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterDoctor ("Care Clinic", "FC Road");
		Do ("click AllDataHolder.logout", "click reotpbtn/showpage.reotp", "type reRegiinput 9000000000",
			"click reotpbtn/showpage.forreRegistation", "click reotpbtn/showpage.forotherreg");
		// A number the portal does not know is refused, and the page stays open for another try
		// with a known number.
		Assert.Equal ("User Not Found. Please Go back and make registration", Popup);
		Do ("type reRegiinput 9876543210", "click reotpbtn/showpage.forreRegistation", "click reotpbtn/showpage.forotherreg");
		// The re-registration compare keeps the type from the server, Doctor here, instead of
		// resetting it to User.
		Do ("type otpinput " + Code, "click AllDataHolder.Getoptno", "click AllApi.reotpcompare");
		Assert.True (Shown ("termspage"));
		Assert.Equal (new[] { "Asha Rao", "9876543210", "411001", "Doctor" }, Prefs);
	}

	[Fact]
	public void TermsShowTheAdOfThePinsState ()
	{
		Register ("Asha Rao", "9876543210", "560001");
		Do ("type otpinput " + Code, "click AllDataHolder.Getoptno", "click AllApi.otpcompare",
			"toggle termstoggle on", "click AllDataHolder.termstoggleclick", "click AllDataHolder.termsclick");
		Assert.Equal (new[] { "firstnewspage" }, AllDataHolder.alldata.Allpage.Where (page => page.activeSelf).Select (page => page.name));
		var ad = Obj ("firstnewspage").transform.GetChild (2).GetChild (0).GetComponent<Image> ();
		// The ad for the pincode's state loads as a 300 by 100 sprite.
		Assert.Equal ((300f, 100f), (ad.sprite.rect.width, ad.sprite.rect.height));
		ad.sprite = null;
		// The sprite is nulled first, so the assertion proves that showagain loads the ad again.
		Do ("click AllDataHolder.showagain");
		Assert.Equal (300, ad.sprite.rect.width);
	}

	[Fact]
	public void UserMainScreenListsThePinsEntries ()
	{
		SignIn ("Asha Rao", "9876543210");
		Assert.True (Shown ("mainpage") && AllApi.islogin);
		Assert.Equal ("panelcome", Clip ("labpage"));
		Assert.True (Shown ("makelabbtn") && Shown ("makedrbtn") && Shown ("changebtn"));
		Assert.False (Shown ("makeuserbtn") || Shown ("planmedicampbtn") || Shown ("sendinqlistbtn") || Shown ("listofinqbtn"));
		// For a user, the info and help buttons move to fixed heights that differ for the other
		// account types.
		Assert.Equal ((-100f, -400f), (Obj ("testinfobtn").transform.localPosition.y, Obj ("helpbtn").transform.localPosition.y));
		Assert.Equal (new[] { "City Diagnostics", "Lifeline Lab and Blood Bank" }, Rows ("labparent").Select (row => row [0]));
		Assert.Equal (new[] { "Sahyadri Blood Bank", "Lifeline Lab and Blood Bank" }, Rows ("bankparent").Select (row => row [0]));
		Assert.Equal (new[] { "Free Eye Camp", "Blood Donation Drive" }, Rows ("campparent").Select (row => row [0]));
	}

	[Fact]
	public void LabMainScreenLoadsTheRequestsToIt ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterLab ("Owner Labs", "Camp Road");
		portal.data ["inquiries"].Add (new System.Collections.Generic.Dictionary<string, string> { ["inquiryid"] = "1", ["inquiryto"] = "Laboratory", ["inquiry_for"] = "",
			["receiverid"] = "9876543210", ["senderid"] = "9800000099", ["description"] = "Ravi", ["sendertype"] = "User", ["createdate"] = "2026-12-10" });
		Do ("click AllDataHolder.firstnewsclick");
		Assert.True (Shown ("makeuserbtn") && Shown ("makedrbtn") && Shown ("listofinqbtn"));
		Assert.False (Shown ("makelabbtn") || Shown ("changebtn") || Shown ("planmedicampbtn"));
		Assert.Equal ((-200f, -100f), (Obj ("makeuserbtn").transform.localPosition.y, Obj ("helpbtn").transform.localPosition.y));
		// The row shows the sender's number in both of its first two columns, followed by the
		// date.
		Assert.Equal (new[] { "9800000099", "9800000099", "2026-12-10" }, Rows ("l_reqpatent").Single ());
		Assert.Empty (Rows ("dr_parent"));
	}

	[Fact]
	public void DoctorMainScreenPutsCampPlanningFirst ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterDoctor ("Care Clinic", "FC Road");
		Do ("click AllDataHolder.firstnewsclick");
		Assert.True (Shown ("planmedicampbtn") && Shown ("sendinqlistbtn") && Shown ("makeuserbtn") && Shown ("makelabbtn"));
		Assert.False (Shown ("makedrbtn") || Shown ("listofinqbtn"));
		// For a doctor, camp planning takes the top slot and the add-user button moves down to its
		// place.
		Assert.Equal ((-100f, -300f), (Obj ("planmedicampbtn").transform.localPosition.y, Obj ("makeuserbtn").transform.localPosition.y));
		Assert.Equal ("panelcome", Clip ("labpage"));
		Assert.Equal (2, Rows ("labparent").Length);
	}
}

/*
 * Each test signs in through the shared helpers, walks the example's list pages by clicking rows
 * by child index, and then checks three things: the texts the detail pages show, the last text
 * message the portal recorded, and the inquiry records it filed. The portal's stored data is also
 * edited directly between steps. The assertions then show that the app's next request picks up the
 * change: a lab's second number is used, or a request appears in a lab's lists. A doctor's account
 * gets its own patient forms. Their warnings block the request until every field is filled.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

// Labs, blood banks, camps, news, received requests and sent inquiries (JOBS.md 7 to 10, 16, 19).
public class ListTests : AppTest
{
	[Fact]
	public void UserAsksALabToCall ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click camera/showpage.labclick", "click labparent/0");
		// Text walks child 1 of the detail page and then child i, so only the fields at positions
		// 1, 2, 5 and 6 are compared and the children in between are skipped.
		Assert.Equal (new[] { "City Diagnostics", "Meera Joshi", "FC Road", "city@diagnostics.example" }, new[] { 1, 2, 5, 6 }.Select (i => Text ("labdetail", 1, i)));
		Do ("click AllApi.showyesnopage");
		Assert.True (Shown ("labyesnopage"));
		Do ("click AllApi.labyesclick");
		Assert.Equal ("9800000001", LastSms ["to"]);
		Assert.Contains ("I am Asha Rao I need to do some Labtests", LastSms ["text"]);
		// Single fails on zero or on more than one record, so this also proves that the click
		// filed exactly one inquiry.
		var inquiry = portal.data ["inquiries"].Single ();
		Assert.Equal (("Laboratory", "9800000001", "9876543210", "User"), (inquiry ["inquiryto"], inquiry ["receiverid"], inquiry ["senderid"], inquiry ["sendertype"]));
		Assert.Equal ("Message Sent", Popup);
		Assert.False (Shown ("labdetail") || Shown ("labyesnopage"));
		// A lab without a first number is asked on its second, and the portal files the inquiry for it.
		portal.data ["entries"] [0] ["phonenumber"] = "0";
		portal.data ["entries"] [0] ["phonenumber2"] = "9800000009";
		// The detail page was closed by the send, so the row is clicked again and the whole yes/no
		// flow is repeated against the edited entry.
		Do ("click labparent/0", "click AllApi.showyesnopage", "click AllApi.labyesclick");
		// The text message and the filed inquiry both go to the second number, which shows that
		// the fallback applies to both.
		Assert.Equal (("9800000009", "9800000009"), (LastSms ["to"], portal.data ["inquiries"].Last () ["receiverid"]));
	}

	[Fact]
	public void NoLabsForThePinSaysSo ()
	{
		// The portal holds no lab entries for this pincode, so opening the lab list yields only
		// the warning.
		SignIn ("Asha Rao", "9876543210", "400001");
		Do ("click camera/showpage.labclick");
		Assert.Equal ("No Data found for Laboratory, Please select other pincode of nearby city", Popup);
	}

	[Fact]
	public void DoctorSendsAPatientToALab ()
	{
		SignIn ("Meera Rao", "9876500002");
		RegisterDoctor ("Care Clinic", "FC Road");
		// Once the doctor has registered, the same button that opens the yes/no page for a user
		// opens the doctor's patient form instead.
		Do ("click camera/showpage.labclick", "click labparent/0", "click AllApi.showyesnopage");
		Assert.True (Shown ("drpageforlab"));
		Do ("type petientname Ravi Kumar", "type petientage 40", "click AllDataHolder.Drbtnclick");
		// The description was left empty, so the form's own button warns with the first wording.
		Assert.Equal ("Complete All the fields", Popup);
		Do ("click AllApi.yesnofordrlab", "click AllApi.labyesclick");
		// Going on through the yes/no handlers anyway is refused again with a differently worded
		// warning, and no inquiry reaches the portal.
		Assert.Equal ("Complete All Fields", Popup);
		Assert.Empty (portal.data ["inquiries"]);
		// With the description filled, the flow is restarted from the row click and the request
		// now goes through.
		Do ("type petientdisc Fever", "click labparent/0", "click AllApi.showyesnopage", "click AllApi.yesnofordrlab", "click AllApi.labyesclick");
		Assert.Equal ("9800000001", LastSms ["to"]);
		Assert.Contains ("Patient Name Ravi Kumar want", LastSms ["text"]);
		// The form's three fields are joined with bare commas into the inquiry's description, and
		// the sender is recorded as a doctor.
		Assert.Equal (("Ravi Kumar,40,Fever", "Doctor"), (portal.data ["inquiries"].Single () ["description"], portal.data ["inquiries"].Single () ["sendertype"]));
		Assert.False (Shown ("drpageforlab"));
		portal.data ["entries"] [0] ["phonenumber"] = "0";
		portal.data ["entries"] [0] ["phonenumber2"] = "9800000009";
		// This repeats the second-number fallback for the doctor's path, which runs through its
		// own handler.
		Do ("click labparent/0", "click AllApi.showyesnopage", "click AllApi.yesnofordrlab", "click AllApi.labyesclick");
		Assert.Equal (("9800000009", "9800000009"), (LastSms ["to"], portal.data ["inquiries"].Last () ["receiverid"]));
	}

	/// <summary>
	/// The test runs once per purpose button, and the value the button picks is what the portal
	/// stores as inquiry_for.
	/// </summary>
	[Theory]
	[InlineData ("receiveclick", "Receive")]
	[InlineData ("donnetclick", "Donnet")]
	public void UserAsksABloodBank (string choice, string purpose)
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click camera/showpage.bankclick", "click bankparent/0");
		Assert.Equal (new[] { "Sahyadri Blood Bank", "Ravi Patil", "JM Road", "help@sahyadri.example" }, new[] { 1, 2, 5, 6 }.Select (i => Text ("bbdetail", 1, i)));
		Do ("click AllApi.bbshowyesnopage", "click AllApi.bbyesclick");
		// Confirming the yes/no page opens a further panel, where the user picks receiving or
		// donating before the send.
		Assert.True (Shown ("bbpenal"));
		Do ("click AllApi." + choice, "click AllApi.bbyesbtnclick");
		Assert.Equal ("9800000002", LastSms ["to"]);
		var inquiry = portal.data ["inquiries"].Single ();
		Assert.Equal (("Blood-Bank", purpose, "9800000002"), (inquiry ["inquiryto"], inquiry ["inquiry_for"], inquiry ["receiverid"]));
		Assert.Equal ("Message Sent", Popup);
		Assert.False (Shown ("bbpenal") || Shown ("bbdetail") || Shown ("bbyesnopage"));
	}

	[Fact]
	public void DoctorsBloodBankRequestNamesTheBankFormsPatient ()
	{
		SignIn ("Meera Rao", "9876500002");
		RegisterDoctor ("Care Clinic", "FC Road");
		// The lab form is filled first. The assertions below show that the blood bank request
		// ignores it and uses the bb-prefixed fields.
		Do ("type petientname Sita", "type petientage 30", "type petientdisc Cough", "click AllDataHolder.Drbtnclick");
		Do ("click camera/showpage.bankclick", "click bankparent/0", "click AllApi.bbshowyesnopage", "click AllApi.bbyesclick");
		Assert.True (Shown ("drpageforbb"));
		Do ("type bbpetientname Ravi", "click AllDataHolder.bbDrbtnclick");
		// Only the name was filled, so the bank form refuses with the same warning as the lab
		// form.
		Assert.Equal ("Complete All the fields", Popup);
		Do ("type bbpetientage 40", "type bbpetientdisc Anaemia", "click AllDataHolder.bbDrbtnclick", "click AllApi.bbyesbtnclick");
		Assert.Equal ("9800000002", LastSms ["to"]);
		Assert.Contains ("Patient Name Ravi want", LastSms ["text"]);
		// This description has a space before each comma, unlike the lab request's, so each format
		// is pinned separately.
		Assert.Equal (("Ravi ,40 ,Anaemia", "Blood-Bank"), (portal.data ["inquiries"].Single () ["description"], portal.data ["inquiries"].Single () ["inquiryto"]));
		Assert.False (Shown ("drpageforbb"));
	}

	[Fact]
	public void JoiningACampTextsThatCampsContact ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click camera/showpage.mediclick", "click campparent/0");
		// The camp detail skips some children, so indices 0, 1, 4, 6 and 7 pick the title,
		// contact, place and the two dates.
		Assert.Equal (new[] { "Free Eye Camp", "Dr. Kale", "Shivaji Nagar", "2027-01-10", "2027-01-12" }, new[] { 0, 1, 4, 6, 7 }.Select (i => Text ("campdetail", 1, i)));
		Do ("click AllApi.showcampyesnopage", "click AllApi.sendmsg");
		Assert.Equal ("9800000011", LastSms ["to"]);
		Assert.Contains ("join in your Free Eye Camp as", LastSms ["text"]);
		Assert.False (Shown ("campdetail") || Shown ("campyesnopage"));
	}

	[Fact]
	public void NewsOfTheStateOpenWithTheirPhoto ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click AllDataHolder.newsclick");
		// Clip reads the name of the clip currently assigned to the page's Animation, which tells
		// which slide animation the handler set.
		Assert.Equal ("panelcome", Clip ("newspage"));
		Assert.Equal (new[] { "Dengue cases rise", "Vaccination week" }, Rows ("newsparent").Select (row => row [0]));
		Do ("click newsparent/1");
		Assert.Equal (new[] { "Vaccination week", "Free vaccines at all public hospitals.", "2026-12-05" },
			new[] { Text ("newsdetailpage", 1, 0), Text ("newsdetailpage", 1, 1, 0, 0), Text ("newsdetailpage", 1, 1, 0, 1) });
		// A sprite width of 200 shows that the news photo was fetched and turned into an image,
		// not left as a placeholder.
		Assert.Equal (200, Obj ("newsdetailpage").transform.GetChild (1).GetChild (1).GetChild (0).GetChild (2).GetComponent<Image> ().sprite.rect.width);
	}

	[Fact]
	public void LabSeesTheRequestsOfUsersAndDoctors ()
	{
		SignIn ("Owner Rao", "9876500001");
		RegisterLab ("Owner Labs", "Camp Road");
		Do ("click AllDataHolder.Labreq");
		// The new lab has no requests yet, so each of the two list buttons shows its own no-data
		// warning.
		Assert.Equal ("No Data found for Lab Request", Popup);
		Do ("click AllDataHolder.DrReq");
		Assert.Equal ("No Data found for Doctor Request", Popup);
		Do ("click AllDataHolder.logout");
		SignIn ("Asha Rao", "9876543210");
		// The third row is the lab just registered, as the owner's lists later prove. The user's
		// request is sent to it.
		Do ("click labparent/2", "click AllApi.showyesnopage", "click AllApi.labyesclick", "click AllDataHolder.logout");
		SignIn ("Meera Rao", "9876500002");
		RegisterDoctor ("Care Clinic", "FC Road");
		Do ("click camera/showpage.labclick", "click labparent/2", "click AllApi.showyesnopage", "type petientname Ravi",
			"type petientage 40", "type petientdisc Fever", "click AllApi.yesnofordrlab", "click AllApi.labyesclick");
		// The owner returns through re-registration, because SignIn would try to register the
		// number a second time.
		SignBackIn ("9876500001");
		Do ("click AllDataHolder.Labreq");
		// Take(2) compares only the first two columns of the single row, the sender's name and
		// number.
		Assert.Equal (new[] { "Asha Rao", "9876543210" }, Rows ("l_reqpatent").Single ().Take (2));
		Do ("click AllDataHolder.DrReq");
		Assert.Equal (new[] { "Meera Rao", "9876500002" }, Rows ("dr_parent").Single ().Take (2));
		Do ("click dr_parent/0");
		// The detail of a doctor's request splits the stored description back into patient name,
		// age and complaint.
		Assert.Equal (new[] { "Meera Rao", "9876500002", "Ravi", "40", "Fever" }, new[] { 1, 4, 5, 6, 7 }.Select (i => Text ("drdetailpage", 1, i)));
		Do ("click AllApi.closedrdetailpage", "click AllDataHolder.forlistofinq");
		// The first toggle shows both request buttons and slides the request page in, hiding the
		// all-labs button and any open detail.
		Assert.True (Shown ("labreqbtn") && Shown ("drreqbtn"));
		Assert.False (Shown ("alllabbtn") || Shown ("drdetailpage"));
		Assert.Equal (("panelcome", "panelcome"), (Clip ("l_requestpage"), Clip ("labpage")));
		// A second click on the same handler reverses it, sliding both pages back and hiding the
		// request buttons.
		Do ("click AllDataHolder.forlistofinq");
		Assert.False (Shown ("labreqbtn"));
		Assert.Equal (("panelback", "panelback"), (Clip ("l_requestpage"), Clip ("labpage")));
	}

	[Fact]
	public void DoctorSeesTheInquiriesSent ()
	{
		SignIn ("Meera Rao", "9876500002");
		RegisterDoctor ("Care Clinic", "FC Road");
		Do ("click camera/showpage.labclick", "click labparent/0", "click AllApi.showyesnopage", "type petientname Ravi Kumar",
			"type petientage 40", "type petientdisc Fever", "click AllApi.yesnofordrlab", "click AllApi.labyesclick", "click AllDataHolder.forsendinqlist");
		Assert.Equal ("panelcome", Clip ("sendinqpage"));
		// The sent list shows the receiving lab's name and number, not the patient's.
		Assert.Equal (new[] { "City Diagnostics", "9800000001" }, Rows ("sendlistpatrent").Single ().Take (2));
		Do ("click sendlistpatrent/0");
		// The first field shows the lab entry's contact person, while the doctor's own number
		// appears further down.
		Assert.Equal (new[] { "Meera Joshi", "9876500002", "Ravi Kumar", "40", "Fever" }, new[] { 1, 4, 5, 6, 7 }.Select (i => Text ("drdetailpage", 1, i)));
	}
}

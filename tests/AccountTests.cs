/*
 * Each test signs in, drives the app by scripted clicks, typing and waits, then checks page clips,
 * popups, which menu buttons show, list rows and the users or entries records in portal.data. A
 * save is checked both on screen and in its stored record. Steps within a test build on each
 * other: a lab or doctor must be registered before its profile page or menu can be checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Profiles, change of city, registering as lab, blood bank or doctor, make me user, messages, camps
// and the test catalogues (JOBS.md 11 to 15, 17, 18, 20).
public class AccountTests : AppTest
{
	/// <summary>
	/// Reads the field's own value, which the InputField stub also copies into its text component
	/// when set.
	/// </summary>
	static string Input (string name) => Obj (name).GetComponent<InputField> ().text;

	/// <summary>
	/// The stub AudioSource sets isPlaying on Play and never clears it, so once the tone has played
	/// this stays true for the rest of the test.
	/// </summary>
	static bool Playing => Obj ("msgtone").GetComponent<AudioSource> ().isPlaying;

	[Fact]
	public void UserProfileIsSavedAndAnEmptyNameKeepsTheSavedOne ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click AllDataHolder.profileclick");
		Assert.Equal ("panelcome", Clip ("profilepage"));
		Assert.Equal (("Asha Rao", "9876543210", "411001"), (Input ("P_name"), Text ("notext"), Text ("pintext")));
		// Typing P_name with no text empties the name field, yet the stored name afterwards is
		// still the signed-in one.
		Do ("type P_name", "type P_address MG Road", "type P_bgroup O+", "type P_email asha@mail.example", "click AllDataHolder.userprofileclick");
		Assert.Equal ("Data is successfully Update", Popup);
		Assert.Equal ("panelback", Clip ("profilepage"));
		// Single also proves the save updated the signed-in user's record instead of adding a
		// second one.
		var user = portal.data ["users"].Single ();
		Assert.Equal (("Asha Rao", "MG Road", "O+", "asha@mail.example"), (user ["name"], user ["address"], user ["bgroup"], user ["email"]));
		Do ("click AllDataHolder.profileclick");
		// The name field was typed empty, so seeing the saved name here proves the page reloads
		// the stored profile.
		Assert.Equal (("Asha Rao", "MG Road"), (Input ("P_name"), Input ("P_address")));
	}

	[Fact]
	public void LabProfileIsSaved ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterLab ("Owner Labs", "Camp Road");
		Do ("click AllDataHolder.profileclick");
		Assert.Equal ("panelcome", Clip ("labprofile"));
		Assert.Equal (("Owner Labs", "Camp Road", "Asha Rao"), (Input ("l_name"), Input ("l_address"), Input ("l_ownername")));
		Do ("type l_name Owner Diagnostics", "type l_address Station Road", "click AllDataHolder.labprofileclick");
		Assert.Equal ("Data is successfully Update", Popup);
		Assert.Equal ("panelback", Clip ("labprofile"));
		// The lab's record is the last of the entries; the new name and address land there while
		// ownername keeps the signed-in user's name.
		var lab = portal.data ["entries"].Last ();
		Assert.Equal (("Owner Diagnostics", "Station Road", "Asha Rao"), (lab ["bbname"], lab ["location"], lab ["ownername"]));
	}

	[Fact]
	public void DoctorProfileIsSavedAndAnEmptyNameKeepsTheSavedOne ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterDoctor ("Care Clinic", "FC Road");
		Do ("click AllDataHolder.profileclick");
		Assert.Equal ("panelcome", Clip ("drprofile"));
		// An empty c_ownername leaves the stored owner unchanged, while the degree is updated.
		Do ("type c_ownername", "type c_degree MBBS", "click AllDataHolder.drprofileclick");
		Assert.Equal ("Data is successfully Update", Popup);
		var doctor = portal.data ["entries"].Last ();
		Assert.Equal (("Care Clinic", "Asha Rao", "MBBS"), (doctor ["bbname"], doctor ["ownername"], doctor ["degree"]));
	}

	[Fact]
	public void ChangedCityIsListedAndUsedByLaterTabs ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click AllDataHolder.changecityclick");
		Assert.Equal ("panelcome", Clip ("changcitypage"));
		// 999999 is refused with Server Error before 560001 is accepted, so the test also checks
		// that a failed change can be retried.
		Do ("type changeInputfile 999999", "click AllDataHolder.forchangecity");
		Assert.Equal ("Server Error", Popup);
		Do ("type changeInputfile 560001", "click AllDataHolder.forchangecity");
		Assert.Equal ("Successfully change city", Popup);
		Assert.Equal (("panelback", "panelcome"), (Clip ("changcitypage"), Clip ("labpage")));
		// After the change the lab tab is open and lists a single lab for 560001, and the
		// blood-bank tab finds none there.
		Assert.Equal (new[] { "Garden City Labs" }, Rows ("labparent").Select (row => row [0]));
		Do ("click camera/showpage.bankclick");
		Assert.Equal ("No Data found for Blood-Bank, Please select other pincode of nearby city", Popup);
	}

	/// <summary>
	/// Each of the three choices gives the same lab menu, and its type name is stored alike in the
	/// prefs, the user record and the new entry.
	/// </summary>
	[Theory]
	[InlineData ("takelabtext", "Laboratory")]
	[InlineData ("takebbtext", "Blood-Bank")]
	[InlineData ("takebothtext", "Both")]
	public void RegisteringAsLabGivesTheLabMenuOnce (string take, string type)
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterLab ("Owner Labs", "Camp Road", take);
		Assert.Equal ("Successfully Register As Lab", Popup);
		Assert.Equal ((type, type, type), (PlayerPrefs.GetString ("type"), portal.data ["users"].Single () ["Type"], portal.data ["entries"].Last () ["type"]));
		Assert.Equal ("panelback", Clip ("regilabpage"));
		Assert.True (Shown ("makeuserbtn") && Shown ("makedrbtn") && Shown ("listofinqbtn"));
		Assert.False (Shown ("makelabbtn") || Shown ("changebtn"));
		// Registering the same lab a second time is refused with Already Exist.
		RegisterLab ("Owner Labs", "Camp Road", take);
		Assert.Equal ("Already Exist", Popup);
	}

	[Fact]
	public void RegisteringAsDoctorShowsTheNewClinicAndDoctorMenu ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterDoctor ("Care Clinic", "FC Road");
		Assert.Equal ("Successfully Register As Doctor", Popup);
		Assert.Equal ("Doctor", PlayerPrefs.GetString ("type"));
		// The clinic name shows in the c_name field's text component, since the InputField stub
		// copies its text there.
		Assert.Equal ("Care Clinic", Obj ("c_name").GetComponent<InputField> ().textComponent.text);
		Assert.True (Shown ("planmedicampbtn") && Shown ("sendinqlistbtn") && Shown ("makeuserbtn"));
		Assert.False (Shown ("makedrbtn") || Shown ("listofinqbtn"));
		// In the doctor menu the camp button sits at y -100.
		Assert.Equal (-100, Obj ("planmedicampbtn").transform.localPosition.y);
	}

	[Fact]
	public void MakeMeUserGivesTheUserMenuBack ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterLab ("Owner Labs", "Camp Road");
		Do ("click AllDataHolder.makemeuserclick");
		Assert.Equal ("Successfully Register As User", Popup);
		Assert.Equal (("User", "User"), (PlayerPrefs.GetString ("type"), portal.data ["users"].Single () ["Type"]));
		Assert.True (Shown ("makelabbtn") && Shown ("makedrbtn") && Shown ("alllabbtn"));
		Assert.False (Shown ("makeuserbtn") || Shown ("listofinqbtn"));
	}

	[Fact]
	public void MessagesOfTheStateOpenAndThePollCountsNewOnes ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click AllDataHolder.msgclick");
		Assert.Equal ("panelcome", Clip ("messagepage"));
		// Both messages are listed, and each row is cyan when the page first opens.
		Assert.Equal (new[] { "Blood needed at Sahyadri Blood Bank", "Free checkups this Sunday" }, Rows ("msg_parent").Select (row => row [0]));
		Assert.Equal (new[] { Color.cyan, Color.cyan }, RowColours ());
		Do ("click msg_parent/1");
		// Text follows a child path under msgdetailpage: child 1, then its child 2 for the message
		// and its child 0 for the date.
		Assert.Equal (("Free checkups this Sunday", "2026-12-06"), (Text ("msgdetailpage", 1, 2), Text ("msgdetailpage", 1, 0)));
		// After a 60-second wait the counter shows 2 and the tone is playing; reopening the page
		// then turns both rows white.
		Do ("wait 60");
		Assert.Equal (("2", true), (Text ("msgcounttext"), Playing));
		Do ("click AllDataHolder.msgclick");
		Assert.Equal (new[] { Color.white, Color.white }, RowColours ());
		// Opening row 1, closing it and opening it again before the next wait leaves the counter
		// at 1.
		Do ("click msg_parent/1", "click AllApi.msgclose", "click msg_parent/1", "wait 60");
		Assert.Equal ("1", Text ("msgcounttext"));
	}

	/// <summary>
	/// Colours of the shown message rows in order; rows that are not activeSelf are left out.
	/// </summary>
	static Color[] RowColours ()
	{
		return Enumerable.Range (0, Obj ("msg_parent").transform.childCount).Select (i => Obj ("msg_parent").transform.GetChild (i))
			.Where (row => row.gameObject.activeSelf).Select (row => row.GetComponent<Image> ().color).ToArray ();
	}

	[Fact]
	public void LabPollPlaysTheToneForAnInquiry ()
	{
		// Karnataka has no messages for labs, so only the inquiry can play the tone.
		SignIn ("Owner Rao", "9876500001", "560001");
		// The first user registers a lab in 560001 and logs out; a second user there registers
		// another lab, opens the second row of the lab list and confirms on the yes page.
		RegisterLab ("Owner Labs", "Camp Road");
		Do ("click AllDataHolder.logout");
		SignIn ("Other Rao", "9876500003", "560001");
		RegisterLab ("Other Labs", "Fort Road");
		Do ("click camera/showpage.labclick", "click labparent/1", "click AllApi.showyesnopage", "click AllApi.labyesclick");
		SignBackIn ("9876500001");
		// After 62 seconds of game time with the first user signed back in, the tone is playing.
		Do ("wait 62");
		Assert.True (Playing);
	}

	[Fact]
	public void DoctorAddsACampThatThenLists ()
	{
		SignIn ("Asha Rao", "9876543210");
		RegisterDoctor ("Care Clinic", "FC Road");
		Do ("click AllDataHolder.medicampadd");
		Assert.Equal ("panelcome", Clip ("addcamppage"));
		Do ("type campname Sugar Camp", "type campownername Dr Asha", "type camppincode 411001", "type campmobileno 9876543210",
			"type campstartdate 2027-03-01", "type campenddate 2027-03-02", "type campdiscription Free sugar tests", "type campaddr Camp Road",
			"click AllDataHolder.foraddcamp");
		Assert.Equal ("Successfully Register the camp", Popup);
		Assert.Equal ("panelback", Clip ("addcamppage"));
		Do ("click camera/showpage.mediclick");
		// The new camp is the last row of the camp list.
		Assert.Equal ("Sugar Camp", Rows ("campparent").Last () [0]);
	}

	[Fact]
	public void CatalogueViewHidesUnderTheMenuAndTabs ()
	{
		SignIn ("Asha Rao", "9876543210");
		// The web view on the camera object is checked directly for whether it is shown and which
		// address it loaded.
		var web = Obj ("camera").GetComponent<UniWebView> ();
		Do ("click AllDataHolder.testinfoclick");
		Assert.Equal ("panelcome", Clip ("testinfopage"));
		Do ("click AllDataHolder.diseasetestclick");
		Assert.Equal ((true, "http://testcatalog.example/home/desiase"), (web.isShown, web.loadedUrl));
		// One menu click hides the web view and a second click shows it again.
		Do ("click camera/showpage.menuclick");
		Assert.False (web.isShown);
		Do ("click camera/showpage.menuclick");
		Assert.True (web.isShown);
		// Switching to the blood-bank tab hides the view while the lab test page stays loaded in
		// it.
		Do ("click AllDataHolder.labtestclick", "click camera/showpage.bankclick");
		Assert.Equal ((false, "http://testcatalog.example/home/labtest"), (web.isShown, web.loadedUrl));
		// The message page hides the view as well.
		Do ("click AllDataHolder.labtestclick", "click AllDataHolder.msgclick");
		Assert.False (web.isShown);
	}

	[Fact]
	public void TestListsOpenTheirDetailAndKeepTheirRows ()
	{
		SignIn ("Asha Rao", "9876543210");
		// Getalllabtest runs twice yet three rows remain, so a repeated load adds no rows.
		Do ("click AllDataHolder.testinfoclick", "click AllApi.Getalllabtest", "click AllApi.Getalllabtest");
		Assert.Equal (new[] { "Complete Blood Count", "Lipid Profile", "HbA1c" }, Rows ("labtestparent").Select (row => row [0]));
		Do ("click labtestparent/2");
		// The description sits deeper in the detail page, under child 1, then 1, 0 and 0.
		Assert.Equal (("HbA1c", "Average blood sugar over three months."), (Text ("testdetailpage", 1, 0), Text ("testdetailpage", 1, 1, 0, 0)));
		// Closing the detail, loading disease tests and opening news leaves the lab test rows in
		// place and the detail hidden.
		Do ("click AllApi.testdetailclose", "click AllApi.Getalldieasestest", "click AllDataHolder.newsclick");
		Assert.False (Shown ("testdetailpage"));
		Assert.Equal (3, Rows ("labtestparent").Length);
		Assert.Equal (new[] { "Diabetes", "Thyroid" }, Rows ("diseasetestparent").Select (row => row [0]));
		// Rows of the disease list open the same detail page.
		Do ("click diseasetestparent/1");
		Assert.Equal ("Thyroid", Text ("testdetailpage", 1, 0));
	}
}

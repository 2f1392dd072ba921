/*
 * These tests need no portal replies beyond signing in: they fire handlers directly by name and
 * check page visibility, animation clip names and popup timing. Some fake platform inputs such as
 * the login name, screen size and data folder through environment variables, and always clear them
 * in finally blocks so later tests start without them. Escape handling is checked through the
 * Host.quit flag instead of a real exit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The handlers that need no server reply: menus, pages, Escape, logout, form checks, Facebook login,
// share, ClearInput and Animation_speed (JOBS.md 21 to 27).
public class NavigationTests : AppTest
{
	[Fact]
	public void MenuOpensClosesAndOpensFromStay ()
	{
		// The menu button toggles between the come and back clips. After hidemenu has set the stay
		// clip, the next click plays come again.
		Do ("click camera/showpage.menuclick");
		Assert.Equal ("menucome", Clip ("menupage"));
		Do ("click camera/showpage.menuclick");
		Assert.Equal ("menuback", Clip ("menupage"));
		Do ("click ClearInput.hidemenu");
		Assert.Equal ("menustay", Clip ("menupage"));
		Do ("click camera/showpage.menuclick");
		Assert.Equal ("menucome", Clip ("menupage"));
	}

	[Fact]
	public void HelpAndTypePanelsToggle ()
	{
		// Each handler flips its page's visibility, so calling both twice returns both pages to
		// hidden.
		Do ("click camera/showpage.helppage", "click AllDataHolder.showpanel");
		Assert.True (Shown ("helppage") && Shown ("panel"));
		Do ("click camera/showpage.helppage", "click AllDataHolder.showpanel");
		Assert.False (Shown ("helppage") || Shown ("panel"));
	}

	[Fact]
	public void ButtonsSwitchPages ()
	{
		Do ("click AllDataHolder.btnclick");
		// ShownPages must contain exactly this one name, which proves the handler also hid every
		// other page.
		Assert.Equal (new[] { "firstnewspage" }, ShownPages ());
		Do ("click reotpbtn/showpage.reotp");
		Assert.Equal (new[] { "reotppage" }, ShownPages ());
		Do ("click AllDataHolder.btnclick1");
		Assert.Equal (new[] { "firstnewspage" }, ShownPages ());
	}

	static string[] ShownPages ()
	{
		// This reads the scene's full page list in its stored order and keeps only the active
		// ones.
		return AllDataHolder.alldata.Allpage.Where (page => page.activeSelf).Select (page => page.name).ToArray ();
	}

	[Fact]
	public void CloseHandlersCloseTheirPages ()
	{
		foreach (var (handler, page) in new[] { ("AllApi.labdetailclose", "labdetail"), ("AllApi.bbdetailclose", "bbdetail"), ("AllApi.campdetailclose", "campdetail"),
			("AllApi.newsdetailclose", "newsdetailpage"), ("AllApi.msgclose", "msgdetailpage"), ("AllApi.closedrdetailpage", "drdetailpage"),
			("AllApi.closelabyesnopage", "labyesnopage"), ("AllApi.hidebbyesnopage", "bbyesnopage"), ("AllApi.hidecampyesnopage", "campyesnopage"),
			("AllApi.labdrpageclose", "drpageforlab"), ("AllApi.bbdrpageclose", "drpageforbb"), ("AllApi.testdetailclose", "testdetailpage"),
			("AllDataHolder.closepage", "netclosepage") }) {
			// The page is forced active first, so the assertion can only pass if the handler
			// itself deactivated it.
			Obj (page).SetActive (true);
			Do ("click " + handler);
			Assert.False (Shown (page), handler);
		}
	}

	[Fact]
	public void EscapeOnCodePageGoesBackThenQuits ()
	{
		Register ("Asha Rao", "9876543210");
		// With the code page open, the first Escape returns to registration without quitting. The
		// second, from registration, quits.
		Do ("key escape");
		Assert.True (Shown ("regipage"));
		Assert.False (Shown ("otppage"));
		Assert.False (Host.quit);
		Do ("key escape");
		Assert.True (Host.quit);
	}

	[Fact]
	public void EscapeSlidesPanelsOutAndClosesOneDetailPage ()
	{
		SignIn ("Asha Rao", "9876543210");
		Do ("click labparent/0", "click bankparent/0");
		Assert.True (Shown ("labdetail") && Shown ("bbdetail"));
		// One Escape slides the panels out and sets the menu to stay, but closes only the lab
		// detail, leaving the bank detail open.
		Do ("key escape");
		Assert.Equal ("panelback", Clip ("labpage"));
		Assert.Equal ("menustay", Clip ("menupage"));
		Assert.False (Shown ("labdetail"));
		Assert.True (Shown ("bbdetail"));
		Assert.False (Host.quit);
	}

	[Fact]
	public void LogoutForgetsTheUser ()
	{
		SignIn ("Asha Rao", "9876543210");
		Assert.True (AllApi.islogin);
		Do ("click AllDataHolder.logout");
		Assert.False (AllApi.islogin);
		// Logging out deletes the stored keys entirely, not just blanks them.
		Assert.False (PlayerPrefs.HasKey ("mobile") || PlayerPrefs.HasKey ("type"));
	}

	// Each form's check of its fields, and the warning closing itself after its delay.
	[Theory]
	[InlineData ("type pincodeinput 41100|click AllDataHolder.pincodeclick|click AllDataHolder.ForRegistration", "Complete All the fields", 1.5)]
	[InlineData ("type campname Eye Camp|type campownername Dr Rao|type camppincode 411001|type campmobileno 987654321|type campstartdate 2027-01-01|type campenddate 2027-01-02|click AllDataHolder.foraddcamp", "Please enter value all the fields", 2.5)]
	[InlineData ("type changeInputfile 41100|click AllDataHolder.forchangecity", "Enter Complete Pincode", 1.5)]
	[InlineData ("type labname City Lab|type labaddress FC Road|click AllDataHolder.forRegLab", "Please enter value all the fields", 2.5)]
	[InlineData ("type clinicname Care Clinic|click AllDataHolder.forRegDr", "Please enter value addressfield", 2.5)]
	[InlineData ("type c_name Care Clinic|click AllDataHolder.drprofileclick", "Please enter Doctor's Degree", 2.5)]
	[InlineData ("type P_name Asha|click AllDataHolder.userprofileclick", "Please enter value all the fields", 2.5)]
	[InlineData ("click AllDataHolder.termsclick", "Please Click on 'I Agree' to go for next page.", 1.5)]
	public void FormWarnsOfMissingField (string commands, string warning, float delay)
	{
		// The commands are split on the pipe, so no typed value in this data may contain one.
		Do (commands.Split ('|'));
		Assert.Equal (warning, Popup);
		// The warning is checked just before and just after its delay. With 1.5, it is still shown
		// after waiting 1.3 and gone after 1.6. InvariantCulture keeps the decimal point a dot.
		Do ("wait " + (delay - 0.2f).ToString (CultureInfo.InvariantCulture));
		Assert.Equal (warning, Popup);
		Do ("wait 0.3");
		Assert.Null (Popup);
	}

	[Fact]
	public void FacebookLoginShowsNameAndPictureWithTimeStoppedMeanwhile ()
	{
		Environment.SetEnvironmentVariable ("FB_FIRST_NAME", "Asha");
		try {
			Obj ("fbbtn").GetComponent<Login_FB> ().fbLoginCheck ();
			// Time stays stopped until one frame has run, and the frame also applies the name and
			// the 128 by 128 picture.
			Assert.Equal (0, Time.timeScale);
			Host.Frame ();
			Assert.Equal (1, Time.timeScale);
			Assert.Equal ("Hello , \nAsha", Obj ("UIFBusername").GetComponent<Text> ().text);
			var picture = Obj ("UIFBuserprofilepicture").GetComponent<Image> ().sprite.texture;
			Assert.Equal ((128, 128), (picture.width, picture.height));
		} finally {
			Environment.SetEnvironmentVariable ("FB_FIRST_NAME", null);
		}
	}

	[Fact]
	public void CancelledFacebookLoginLoadsNothing ()
	{
		// With no name variable set, the login leaves time running and the name and picture
		// untouched.
		Do ("click Login_FB.fbLoginCheck");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("", Obj ("UIFBusername").GetComponent<Text> ().text);
		Assert.Null (Obj ("UIFBuserprofilepicture").GetComponent<Image> ().sprite);
	}

	[Fact]
	public void ShareSavesAScreenSizedPng ()
	{
		// A fresh folder under the temp path holds only this screenshot, so Single finds exactly
		// one file.
		var folder = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", folder);
		Environment.SetEnvironmentVariable ("SCREEN_WIDTH", "48");
		Environment.SetEnvironmentVariable ("SCREEN_HEIGHT", "80");
		try {
			Do ("click Share.Share_Click");
			var png = File.ReadAllBytes (Directory.GetFiles (folder, "*.png").Single ());
			// A PNG file begins with one byte followed by the letters PNG. Width and height are
			// stored as big-endian 4-byte values at offsets 16 and 20, so for 48 and 80 the values
			// sit entirely in the low bytes at 19 and 23.
			Assert.Equal ("PNG", System.Text.Encoding.ASCII.GetString (png, 1, 3));
			Assert.Equal (new[] { 48, 80 }, new int[] { png [19], png [23] });
		} finally {
			Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", null);
			Environment.SetEnvironmentVariable ("SCREEN_WIDTH", null);
			Environment.SetEnvironmentVariable ("SCREEN_HEIGHT", null);
			Directory.Delete (folder, true);
		}
	}

	[Fact]
	public void ClearInputBlanksTheTextAndPutsTheLabelBack ()
	{
		Do ("type nameinput Asha", "click ClearInput.myinputclick");
		// Child 1 of the input holds the text that is blanked on click and given back its label by
		// the second handler.
		Assert.Equal ("", Text ("nameinput", 1));
		Do ("click ClearInput.myinputtextback");
		Assert.Equal ("Name", Text ("nameinput", 1));
	}

	[Fact]
	public void MenuAnimationsPlayTenTimesFaster ()
	{
		Do ("click AllDataHolder.firstnewsclick");
		// Every clip state on the menu's Animation must run at speed 10, not just the one
		// currently playing.
		Assert.All (Obj ("menupage").GetComponent<Animation> ().Cast<AnimationState> (), state => Assert.Equal (10, state.speed));
	}
}

using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the portal stand-in in-process, as the app's HTTP proxy, and loads the example's
// scene afresh, with the scripts' statics as a new run of the player has them.
public abstract class AppTest : IDisposable
{
	protected readonly Portal portal = new Portal (0);

	protected AppTest ()
	{
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + portal.Port);
		Host.Reset ();
		foreach (var type in typeof (AllApi).Assembly.GetTypes ().Concat (typeof (Facebook.FB).Assembly.GetTypes ()))
			foreach (var field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
		Scene.Load ();
	}

	public void Dispose ()
	{
		portal.Dispose ();
	}

	// Runs commands as they are typed in the example; none may be refused or throw.
	protected static void Do (params string[] commands)
	{
		foreach (var command in commands)
			Assert.Equal ("", Program.Run (command));
	}

	protected static GameObject Obj (string name)
	{
		return Program.Find (name);
	}

	protected static bool Shown (string name)
	{
		return Obj (name).activeSelf;
	}

	// The text at a path of child indices under an object.
	protected static string Text (string name, params int[] path)
	{
		var transform = Obj (name).transform;
		foreach (var index in path)
			transform = transform.GetChild (index);
		return transform.GetComponent<Text> ().text;
	}

	protected static string Clip (string name)
	{
		return Obj (name).GetComponent<Animation> ().clip.name;
	}

	// The popup's message while it shows.
	protected static string Popup => Shown ("netclosepage") ? Text ("netclosepage", 3) : null;

	// The texts of each row a list shows.
	protected static string[][] Rows (string parent)
	{
		return Enumerable.Range (0, Obj (parent).transform.childCount).Select (i => Obj (parent).transform.GetChild (i))
			.Where (row => row.gameObject.activeSelf).Select (row => Enumerable.Range (0, 3).Select (i => row.GetChild (i).GetComponent<Text> ().text).ToArray ()).ToArray ();
	}

	protected System.Collections.Generic.Dictionary<string, string> LastSms => portal.data ["sms"].Last ();

	protected string Code => Regex.Match (LastSms ["text"], "\\d{4}$").Value;

	protected void Register (string name, string mobile, string pincode = "411001")
	{
		Do ("type nameinput " + name, "click AllDataHolder.nameclick", "type mnoinput " + mobile, "click AllDataHolder.mobileclick",
			"type pincodeinput " + pincode, "click AllDataHolder.pincodeclick", "click AllDataHolder.ForRegistration");
	}

	// Registers, confirms the code, agrees to the terms and opens the main screen.
	protected void SignIn (string name, string mobile, string pincode = "411001")
	{
		Register (name, mobile, pincode);
		Do ("type otpinput " + Code, "click AllDataHolder.Getoptno", "click AllApi.otpcompare", "toggle termstoggle on",
			"click AllDataHolder.termstoggleclick", "click AllDataHolder.termsclick", "click AllDataHolder.firstnewsclick");
	}

	// Logs out and comes back with a known number through the re-registration page.
	protected void SignBackIn (string mobile)
	{
		Do ("click AllDataHolder.logout", "click reotpbtn/showpage.reotp", "type reRegiinput " + mobile,
			"click reotpbtn/showpage.forreRegistation", "click reotpbtn/showpage.forotherreg");
		Do ("type otpinput " + Code, "click AllDataHolder.Getoptno", "click AllApi.otpcompare", "click AllDataHolder.firstnewsclick");
	}

	protected static void RegisterLab (string name, string address, string take = "takelabtext")
	{
		Do ("click AllDataHolder.reglabclick", "type labname " + name, "type labaddress " + address,
			"click AllDataHolder.showpanel", "click AllDataHolder." + take, "click AllDataHolder.forRegLab");
	}

	protected static void RegisterDoctor (string clinic, string address)
	{
		Do ("click AllDataHolder.regdrclick", "type clinicname " + clinic, "type clinicaddress " + address, "click AllDataHolder.forRegDr");
	}
}

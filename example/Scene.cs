// The scene Unity would load, built in code: an object for every page, button, field, text, image,
// toggle, sound, clip and material that the scripts declare, named after its field, in the shapes
// their GetChild and GetComponent calls read. Load builds it and starts it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	// The full-screen pages (Allpage) and the sliding panels (Allanimatedpage).
	const string pages = "regipage otppage reotppage termspage firstnewspage mainpage";
	/// <summary>
	/// The order here is the order of AllDataHolder.Allanimatedpage, so labpage is index 0 and
	/// testinfopage index 15. The layout also places every panel under mainpage, and Load gives
	/// each one an Animation.
	/// </summary>
	const string panels = "labpage bankpage medicamppage profilepage newspage changcitypage regilabpage regidrpage labprofile drprofile l_requestpage dr_request messagepage addcamppage sendinqpage testinfopage";

	// Where the objects sit; the others sit on the canvas, c.
	const string layout = @"
		c: " + pages + @" netclosepage messagebox fbbtn UIFBusername UIFBuserprofilepicture sharebtn
		regipage: nameinput mnoinput pincodeinput reotpbtn
		otppage: otpinput
		reotppage: reRegiinput
		termspage: termstoggle
		mainpage: msgcounttext msgalertimage msgtone labbtn bankbtn medicampbtn alllabbtn allbankbtn allcampbtn labreqbtn drreqbtn menupage helppage " + panels + @" labdetail bbdetail campdetail newsdetailpage msgdetailpage drdetailpage testdetailpage labyesnopage bbyesnopage campyesnopage drpageforlab drpageforbb bbpenal
		menupage: makeuserbtn makelabbtn makedrbtn planmedicampbtn changebtn helpbtn testinfobtn sendinqlistbtn listofinqbtn
		labpage: labparent
		labparent: labprefab
		bankpage: bankparent
		bankparent: bankprefab
		medicamppage: campparent
		campparent: campprefab
		profilepage: P_name P_address P_bgroup P_email notext pintext
		newspage: newsparent
		newsparent: newsprefab
		changcitypage: changeInputfile cityinput
		regilabpage: labname labaddress typebtn panel
		panel: labtypebtn bbbtn bothbtn
		regidrpage: clinicname clinicaddress
		labprofile: l_name l_ownername l_address l_no l_pincode
		drprofile: c_name c_ownername c_degree c_no c_pincode
		l_requestpage: l_reqpatent
		l_reqpatent: l_reqprefab
		dr_request: dr_parent
		dr_parent: dr_prefab
		messagepage: msg_parent
		msg_parent: msg_prefab
		addcamppage: campname campownername camppincode campmobileno campstartdate campenddate campdiscription campaddr
		sendinqpage: sendlistpatrent
		sendlistpatrent: sendlistprefab
		testinfopage: labtestlistpage dieasetestlistpage labtestparent diseasetestparent
		labtestparent: labtestprefab
		diseasetestparent: diseasetestprefab
		drpageforlab: petientname petientage petientdisc
		drpageforbb: bbpetientname bbpetientage bbpetientdisc";

	/// <summary>
	/// Load deactivates these only after Bind and Shape have run, just before Host.Start.
	/// Everything else, including regipage and the panels, keeps activeSelf true, but the panels
	/// sit under mainpage, which is inactive.
	/// </summary>
	const string hidden = "otppage reotppage termspage firstnewspage mainpage helppage netclosepage messagebox labdetail bbdetail campdetail newsdetailpage msgdetailpage drdetailpage testdetailpage labyesnopage bbyesnopage campyesnopage drpageforlab drpageforbb bbpenal panel labtestlistpage dieasetestlistpage";

	// The menu's slots, top to bottom (AllDataHolder reads their positions as pos1 to pos7).
	const string slots = "makeuserbtn makelabbtn makedrbtn planmedicampbtn changebtn helpbtn testinfobtn";

	// Where two fields mean one object.
	static readonly Dictionary<string, string> same = new Dictionary<string, string> {
		["otpPage"] = "otppage", ["otherotpPage"] = "reotppage", ["newspage1"] = "firstnewspage", ["myinput"] = "nameinput",
		["userbtn"] = "makeuserbtn", ["lbbtn"] = "makelabbtn", ["drbtn"] = "makedrbtn", ["campplanbtn"] = "planmedicampbtn",
		["changecitybtn"] = "changebtn", ["helpBtn"] = "helpbtn", ["testinfoBtn"] = "testinfobtn",
	};

	// Each list's parent and the myvalue handler that its rows' buttons call.
	public static readonly Dictionary<string, string> rows = new Dictionary<string, string> {
		["labparent"] = "labdetailclick", ["bankparent"] = "bankdetailclick", ["campparent"] = "campdetailclick",
		["newsparent"] = "newsdetailclick", ["dr_parent"] = "drdetailclick", ["msg_parent"] = "msgdetailclick",
		["sendlistpatrent"] = "sendinqdetailclick", ["labtestparent"] = "labtestdetailclick",
		["diseasetestparent"] = "dieasetestdetailclick", ["l_reqpatent"] = null,
	};

	/// <summary>
	/// Shape puts this text on input fields' placeholder and label children and on buttons' labels.
	/// Any other object shows its own name, so makeuserbtn reads makeuserbtn while nameinput's
	/// placeholder reads Name.
	/// </summary>
	static readonly Dictionary<string, string> labels = new Dictionary<string, string> {
		["nameinput"] = "Name", ["mnoinput"] = "Phone Number", ["pincodeinput"] = "Pincode",
		["labtypebtn"] = "Laboratory", ["bbbtn"] = "Blood-Bank", ["bothbtn"] = "Both", ["typebtn"] = "Select Type",
	};

	/// <summary>
	/// Get keeps every object it makes here by name, and Asset keeps every clip or material by
	/// name. Load creates both dictionaries first, and Get, Asset, Bind and Shape all read them.
	/// </summary>
	static Dictionary<string, GameObject> named;
	static Dictionary<string, UnityEngine.Object> assets;

	/// <summary>
	/// The order matters. Objects and components come first, then Bind fills script fields from
	/// them, and Shape shapes the input fields that exist by then. Only after that are the hidden
	/// objects switched off and the scripts started.
	/// </summary>
	public static void Load ()
	{
		// A second call starts with empty dictionaries, so Get makes new objects instead of
		// finding the earlier ones.
		named = new Dictionary<string, GameObject> ();
		assets = new Dictionary<string, UnityEngine.Object> ();
		// Made while the dictionary is still empty and has no c, so the camera becomes a root
		// instead of a child of the canvas.
		var camera = Get ("camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AllDataHolder> ();
		camera.AddComponent<AllApi> ();
		// UniWebDemo's Awake takes the UniWebView from its own object and disables it, so the web
		// view is put on the camera ahead of UniWebDemo.
		camera.AddComponent<UniWebView> ();
		camera.AddComponent<UniWebDemo> ();
		Get ("c").AddComponent<Canvas> ();
		// Each line reads "parent: children". Get sets a parent only when it first makes an
		// object. So a name must appear as someone's child before its own line; otherwise it would
		// already exist under c and stay there.
		foreach (var line in layout.Split ('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)) {
			var parent = Get (line.Split (':') [0]);
			foreach (var name in line.Split (':') [1].Split (' ', StringSplitOptions.RemoveEmptyEntries))
				Get (name, parent);
		}
		// nextpage is set before Bind runs, and Bind skips fields that are not null, so this
		// button keeps reotppage.
		Get ("reotpbtn").AddComponent<showpage> ().nextpage = Get ("reotppage");
		Get ("fbbtn").AddComponent<Login_FB> ();
		Get ("sharebtn").AddComponent<Share> ();
		Get ("nameinput").AddComponent<ClearInput> ();
		Get ("UIFBusername").AddComponent<Text> ();
		Get ("UIFBuserprofilepicture").AddComponent<Image> ();
		// Animated also makes every clip name an asset, so Bind can give panelcome or menustay to
		// a script field of that name.
		foreach (var name in panels.Split (' '))
			Animated (Get (name), "panelback", "panelcome");
		Animated (Get ("menupage"), "menuback", "menucome", "menustay");
		Get ("menupage").AddComponent<Animation_speed> ();
		// Started last, this one becomes showpage.show1.
		camera.AddComponent<showpage> ().nextpage = Get ("firstnewspage");

		// Only these six scripts get their inspector fields filled. Components added elsewhere,
		// such as Share, Animation_speed and UniWebDemo, keep their fields as they are.
		foreach (var script in new Component[] { camera.GetComponent<AllDataHolder> (), camera.GetComponent<AllApi> (), camera.GetComponent<showpage> (),
			Get ("reotpbtn").GetComponent<showpage> (), Get ("fbbtn").GetComponent<Login_FB> (), Get ("nameinput").GetComponent<ClearInput> () })
			Bind (script, camera);
		// These are set directly, in the order of pages and panels: Allpage[0] is regipage and
		// Allpage[5] is mainpage.
		var holder = camera.GetComponent<AllDataHolder> ();
		holder.Allpage = pages.Split (' ').Select (name => Get (name)).ToArray ();
		holder.Allanimatedpage = panels.Split (' ').Select (name => Get (name)).ToArray ();

		// Shape gives children only to the InputField components present at this point. Bind adds
		// an InputField to the object named by any field of that type, so Shape has to come after
		// Bind.
		Shape ();
		foreach (var name in hidden.Split (' '))
			Get (name).SetActive (false);
		// Settle is the step Program.Run takes after each command, so the start's web requests
		// have their replies before the first command is read.
		Host.Start ();
		Host.Settle ();
	}

	// Sets every object, component and asset field of a script that the inspector shows.
	static void Bind (Component script, GameObject camera)
	{
		// Only public instance fields declared by the script's own class are filled; inherited
		// fields are left alone.
		foreach (var field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			var type = field.FieldType;
			// A field listed in same uses the shared object's name. For example, myinput gets the
			// nameinput object and userbtn gets the menu's makeuserbtn.
			var name = same.GetValueOrDefault (field.Name, field.Name);
			object value = null;
			// A field that already has a value, or is marked HideInInspector, is kept as it is.
			if (field.GetValue (script) != null || field.IsDefined (typeof (HideInInspector)))
				continue;
			// A GameObject field gets the object of that name, made under the canvas if the layout
			// has none. Clips and materials get the one shared asset for their name. A field typed
			// as one of the app's scripts takes the camera's component and never creates an
			// object. Any other component type is found on, or added to, the object named after
			// the field.
			if (type == typeof (GameObject))
				value = Get (name);
			else if (type == typeof (AnimationClip) || type == typeof (Material))
				value = Asset (type, name);
			else if (type.Assembly == typeof (AllApi).Assembly)
				value = camera.GetComponent (type);
			else if (typeof (Component).IsAssignableFrom (type))
				value = Get (name).GetComponent (type) ?? Get (name).AddComponent (type);
			// Fields of other types, such as strings, and scripts the camera lacks give null, so
			// they stay unset.
			if (value != null)
				field.SetValue (script, value);
		}
	}

	static void Shape ()
	{
		// An input field: its placeholder, its text component and the label that ClearInput puts
		// back. A button: its label.
		foreach (var gameObject in named.Values.ToList ()) {
			var label = labels.GetValueOrDefault (gameObject.name, gameObject.name);
			var input = gameObject.GetComponent<InputField> ();
			// Child 0 is the placeholder and child 2 the label, and both get the label text; child
			// 1 becomes the field's textComponent. For mnoinput, children 0 and 2 read Phone
			// Number.
			if (input != null) {
				Add<Text> (Child (gameObject, 0)).text = label;
				input.textComponent = Add<Text> (Child (gameObject, 1));
				Add<Text> (Child (gameObject, 2)).text = label;
			} else if (gameObject.name.EndsWith ("btn"))
				Add<Text> (Child (gameObject, 0)).text = label;
		}
		// ++slot counts before the multiplication, so makeuserbtn sits at y -100 and testinfobtn,
		// the seventh, at -700.
		var slot = 0;
		foreach (var name in slots.Split (' '))
			Get (name).transform.localPosition = new Vector3 (0, -100 * ++slot, 0);
		// Each box gets Images on children 0 to 2 and a Text on child 3.
		foreach (var name in new[] { "netclosepage", "messagebox" }) {
			for (int i = 0; i < 3; i++)
				Add<Image> (Child (Get (name), i));
			Add<Text> (Child (Get (name), 3));
		}
		// Each detail page gets a child 1 whose first count children carry Texts. For a childless
		// labdetail, Child first makes an empty filler child 0, then child 1 with Texts on its
		// children 0 to 6.
		foreach (var (page, count) in new[] { ("labdetail", 7), ("bbdetail", 7), ("campdetail", 8), ("drdetailpage", 8), ("msgdetailpage", 3) })
			for (int i = 0; i < count; i++)
				Add<Text> (Child (Get (page), 1, i));
		Add<Text> (Child (Get ("testdetailpage"), 1, 0));
		// The path 1,1,0,0 means child 1, then its child 1, then that one's child 0, then its
		// child 0. Child makes every missing step and filler on the way.
		Add<Text> (Child (Get ("testdetailpage"), 1, 1, 0, 0));
		Add<Text> (Child (Get ("newsdetailpage"), 1, 0));
		Add<Text> (Child (Get ("newsdetailpage"), 1, 1, 0, 0));
		Add<Text> (Child (Get ("newsdetailpage"), 1, 1, 0, 1));
		Add<Image> (Child (Get ("newsdetailpage"), 1, 1, 0, 2));
		Add<Image> (Child (Get ("firstnewspage"), 2, 0));
		// The first child of each list parent, the prefab from the layout, becomes the row, with a
		// myvalue, an Image and Texts on children 0 to 2. Program's click PARENT/N counts the
		// parent's active children and calls this list's handler on the row's myvalue. The handler
		// for l_reqpatent is null, so its rows give an error instead.
		foreach (var list in rows.Keys) {
			var row = Get (list).transform.GetChild (0).gameObject;
			row.AddComponent<myvalue> ();
			row.AddComponent<Image> ();
			for (int i = 0; i < 3; i++)
				Add<Text> (Child (row, i));
		}
	}

	/// <summary>
	/// Clips are assigned last to first, so the first name given ends as animation.clip: panelback
	/// for the panels and menuback for menupage.
	/// </summary>
	static void Animated (GameObject page, params string[] clips)
	{
		var animation = page.AddComponent<Animation> ();
		foreach (var clip in clips.Reverse ())
			animation.clip = (AnimationClip)Asset (typeof (AnimationClip), clip);
	}

	/// <summary>
	/// Assets are keyed by name alone. The first call for a name fixes the instance, and every
	/// later call with that name gets it, whatever type it asks for.
	/// </summary>
	static UnityEngine.Object Asset (Type type, string name)
	{
		if (!assets.ContainsKey (name)) {
			assets [name] = (UnityEngine.Object)Activator.CreateInstance (type);
			assets [name].name = name;
		}
		return assets [name];
	}

	/// <summary>
	/// The parent counts only when the name is new. A later call with another parent returns the
	/// existing object without moving it.
	/// </summary>
	static GameObject Get (string name, GameObject parent = null)
	{
		if (!named.ContainsKey (name)) {
			// The camera and the canvas are the roots.
			parent = parent ?? named.GetValueOrDefault ("c");
			named [name] = new GameObject (name);
			named [name].transform.SetParent (parent?.transform);
		}
		return named [name];
	}

	// The child at a path of indices, made with any children before it where missing.
	static GameObject Child (GameObject parent, params int[] path)
	{
		foreach (var index in path) {
			while (parent.transform.childCount <= index)
				new GameObject (parent.transform.childCount.ToString ()).transform.SetParent (parent.transform);
			parent = parent.transform.GetChild (index).gameObject;
		}
		return parent;
	}

	/// <summary>
	/// A component already there is reused, so a path that Shape reaches twice keeps a single Text.
	/// </summary>
	static T Add<T> (GameObject gameObject) where T : Component
	{
		return gameObject.GetComponent<T> () ?? gameObject.AddComponent<T> ();
	}
}

/*
 * Each handler passes one of the row's ids to the matching AllApi.allapi request, together with a
 * value read from PlayerPrefs or a fixed type. Lab, bank and camp rows choose their PIN through
 * listpin by AllApi's isNodata flag for that list, so the detail is asked for under the same PIN
 * as the list. News uses pincode1 regardless, and the two test handlers pass the id alone.
 */
using UnityEngine;

/// <summary>
/// Sits on each list row. AllApi fills in the values of the row's entry, and the row's handler opens
/// that entry's detail page.
/// </summary>
public class myvalue : MonoBehaviour {

	public string labid;
	public string labname;
	public string labcontactno1;
	public string labcontactno2;
	public string bankid;
	public string bankname;
	public string bankcontactno1;
	public string bankcontactno2;
	public string medicampid;
	public string medicampname;
	public string medicampcontactno1;
	public string medicampcontact2;
	public string newsid;
	public string newstitle;
	public string newsdisc;
	public string inqiryid;
	public string msgid;
	public string sendinqid;
	public string labtestid;
	public string labtestname;
	public string labtestdetail;
	public string dieasetestid;
	public string dieasetestname;
	public string dieasetestdetail;

	// The same PIN the list was loaded with, as showpage picks it.
	string listpin (bool isnodata) {
		if (isnodata) {
			return PlayerPrefs.GetString ("pincodeforchange");
		}
		return PlayerPrefs.GetString ("pincode1");
	}

	public void labdetailclick () {
		AllApi.allapi.GetLabByid (labid, listpin (AllApi.allapi.isNodataforlab), labname);
	}

	public void bankdetailclick () {
		AllApi.allapi.GetBankByid (bankid, listpin (AllApi.allapi.isNodataforbb), bankname);
	}

	public void campdetailclick () {
		AllApi.allapi.GetCampByid (medicampid, listpin (AllApi.allapi.isNodataforcamp));
	}

	public void newsdetailclick () {
		AllApi.allapi.newsbyid (newsid, PlayerPrefs.GetString ("pincode1"));
	}

	/// <summary>
	/// Doctor is a fixed value, as in sendinqdetailclick. The mobile is the one saved in
	/// PlayerPrefs, not a value from the row.
	/// </summary>
	public void drdetailclick () {
		AllApi.allapi.getdrdetails (inqiryid, PlayerPrefs.GetString ("mobile"), "Doctor");
	}

	public void msgdetailclick () {
		AllApi.allapi.messageByid (msgid, PlayerPrefs.GetString ("type"));
	}

	public void sendinqdetailclick () {
		AllApi.allapi.sendinqbyid (sendinqid, PlayerPrefs.GetString ("mobile"), "Doctor");
	}

	public void labtestdetailclick () {
		AllApi.allapi.labtestbyid (labtestid);
	}

	public void dieasetestdetailclick () {
		AllApi.allapi.dieasetestbyid (dieasetestid);
	}
}

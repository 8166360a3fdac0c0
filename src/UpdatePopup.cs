/*
 * Checks at startup whether a newer app version is published and offers an update panel. Start
 * seeds the skipped-version key with the installed version on first run. A coroutine then confirms
 * connectivity by fetching a known page, downloads a version JSON, and compares its version with
 * both the installed version and the skipped one. Versions are compared as integers after their
 * dots are removed. The panel's buttons close it, remember the offered version as skipped, or open
 * the store page.
 */
using Alledor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UpdatePopup : MonoBehaviour
{
    public static UpdatePopup instance;
    public Text title;
    public Text content;
    public GameObject panelupdate;
    string checkStr;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Seeding with the installed version means the first run never offers the installed
        // version itself as an update.
        if (!PlayerPrefs.HasKey("skipvs"))
        {
            PlayerPrefs.SetInt("skipvs", GetNumbleOnStringVS(Application.version));
            PlayerPrefs.Save();
        }
        StartCoroutine(GetDataInternet());
    }

    private IEnumerator GetDataInternet()
    {

        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            Debug.Log("ko có mạng");
        }
        else
        {
            WWW w = new WWW("https://updates.example/version.json");
            yield return w;
            if (w.error != null)
            {
                Debug.Log("link chết");

            }
            else
            {

                checkStr = w.text;
                var dict = MiniJSON.Json.Deserialize(checkStr) as Dictionary<string, object>;
                var des_store = (Dictionary<string, object>)dict["version"];
                // The offered version must beat both values. For example, remote 1.2.4 (124)
                // against installed 1.2.3 (123) and skipped 123 shows the panel.
                if (GetNumbleOnStringVS(des_store["name"].ToString()) > GetNumbleOnStringVS(Application.version) && GetNumbleOnStringVS(des_store["name"].ToString()) > PlayerPrefs.GetInt("skipvs"))
                {
                    title.text = des_store["title"].ToString();
                    content.text = des_store["content"].ToString();
                    StartCoroutine(UpdateVs());
                }
            }
        }
    }
    /// <summary>
    /// Drops every dot and parses the rest, so 1.2.3 becomes 123; int.Parse throws if any other
    /// non-digit remains.
    /// </summary>
    int GetNumbleOnStringVS(string nameVs)
    {
        string vs = string.Empty;
        int numberVS = 0;
        for (int i = 0; i < nameVs.Length; i++)
        {
            if (nameVs[i].ToString() != ".")
            {
                vs += nameVs[i].ToString();
            }
        }
        numberVS = int.Parse(vs);
        return numberVS;
    }
    IEnumerator UpdateVs()
    {
        yield return new WaitForSeconds(1);
        if (panelupdate != null)
        {
            panelupdate.SetActive(true);
        }


    }

    public void OnClicLater()
    {

        panelupdate.SetActive(false);

    }
    public void OnClicSkipVs()
    {

        panelupdate.SetActive(false);

        // Re-reads the stored JSON. checkStr is set only after a successful download, which is
        // also the only path that shows this panel.
        var dict = MiniJSON.Json.Deserialize(checkStr) as Dictionary<string, object>;
        var des_store = (Dictionary<string, object>)dict["version"];
        PlayerPrefs.SetInt("skipvs", GetNumbleOnStringVS(des_store["name"].ToString()));
        PlayerPrefs.Save();
    }
    public void OnClicUpDate()
    {
        panelupdate.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=superpet.panda.adventure");

    }

}

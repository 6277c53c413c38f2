/*
 * Loads game configuration for GameID from a web endpoint. Awake creates an empty GameData and,
 * when reachability reports a network, starts a coroutine that fetches XML. Once the request
 * completes without error, the XML is deserialized into CurrentGameData and its fields are logged.
 * Without a network, or on a request error, CurrentGameData stays the empty default.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;




public class WebManager : Singleton<WebManager>
{
    public   int  GameID;
    string XML_URL = "http://gamedata.example/GetGameData.aspx?gameId=";


    public GameData CurrentGameData { get; set; }
    // Use this for initialization

    public override void Awake()
    {
        base.Awake();
        Init();

        // StartCoroutine runs LoadXML up to its first yield at once, so the URL uses the GameID
        // present during Awake. A value assigned by another script after Awake is not used.
        if (IsInternetWorking())
        { StartCoroutine("LoadXML"); }

    }

	void Start () {
       
    }
	

	// Update is called once per frame
	void Update () {
		
	}


    void Init()
    {     
        CurrentGameData = new GameData();

    }

   
    public IEnumerator LoadXML()
    {
        Debug.Log(" Load XML -- WEB MANAMGER CALLED ");
          WWW www = new WWW(XML_URL+GameID);
            yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            DeserializeXML(www.text);
        }
      
    }

    public void DeserializeXML(string xmlData)
    {
        // Unlike the reward loader, there is no empty-text check here, so any non-error response
        // text goes straight to Deserialize.
        XmlSerializer serializer = new XmlSerializer(typeof(GameData));
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        settings.XmlResolver = null;
        // The `as` cast yields null if the result is not a GameData. The logging line below reads
        // its fields directly.
        CurrentGameData = serializer.Deserialize(XmlReader.Create(new StringReader(xmlData), settings)) as GameData;
        string debugData= " GAME ID : "+CurrentGameData.GameID + " GAME NAME "+CurrentGameData.Name + " IsLIVE  "+CurrentGameData.Islive  + " Alternative ads ID " + CurrentGameData.AlternativeAdsID + "  Alternative Ads Name  " + CurrentGameData.AlterAdsName + "    Bannner ID   " + CurrentGameData.BannerID + "     FUll screen ID    " + CurrentGameData.FullScreenID;
        Debug.Log(debugData);
    }


    #region Internet Status
    public bool IsInternetWorking()

    { 
        // Returns false only for NotReachable. The carrier and local area branches differ just in
        // their log message, and the final else also returns true.
        if ( Application.internetReachability == NetworkReachability.NotReachable )
        { Debug.Log(" No Internet right now"); return false; }
          else
          if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        { Debug.Log("Reachable via carrier data network."); return true;}
        else
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        { Debug.Log("Reachable via Local Area Network."); return true; }
        else
        {  return true;}
    }
    #endregion
}

/*
 * Keeps a single persistent instance that downloads reward XML for GameID and deserializes it into
 * videoRewardsInfo. That field holds an empty VideoRewards from Init until a download succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class VideoRewardDataBaseManager : MonoBehaviour {

    public static VideoRewardDataBaseManager Instance { get; private set; }   
    private static bool instanceFound = false;
    public int GameID;
    public VideoRewards videoRewardsInfo;
    string XML_URL = "http://rewards.example/GetVideoRewards.aspx?gameId=";
	
    private void Start()
    {
        // The static flag makes any later copy destroy its own GameObject and return before Init
        // or the download start.
        if (instanceFound)
        { Destroy(gameObject); return; }
        instanceFound = true;
        DontDestroyOnLoad(this);
        if (Instance == null)
        { Instance = this; }
        Init();
        StartCoroutine("LoadXML");
    }
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void Init()
	{
		
		videoRewardsInfo =  new VideoRewards();
		
	}


	public IEnumerator LoadXML()
    {
        // The URL is GameID appended to the query string, so GameID must be set before Start runs.
        WWW www = new WWW(XML_URL + GameID);
        yield return www;
        // On a request error, videoRewardsInfo keeps the empty object made by Init.
        if (string.IsNullOrEmpty(www.error))
        {
            DeserializeXML(www.text);
        }

       
        StopCoroutine("LoadXML");
        Debug.Log(www.text);
    }

    public void DeserializeXML(string xmlData)
    {
        // Empty or null text leaves the current videoRewardsInfo untouched.
        if (!string.IsNullOrEmpty(xmlData))
        { 
            XmlSerializer serializer = new XmlSerializer(typeof(VideoRewards));
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are ignored and no resolver is set, so the document cannot pull in external
            // entities.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            videoRewardsInfo = serializer.Deserialize(XmlReader.Create(new StringReader(xmlData), settings)) as VideoRewards;                  
        }
    }
    
}

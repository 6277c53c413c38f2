/*
 * Downloads a cross-promotion description for this game and the landscape promo image it points
 * to. Start calls Init to set up an empty crossPromotionInfo and landscape texture, then checks
 * reachability and starts LoadXML by name. LoadXML fetches the XML for GameID, deserializes it
 * into crossPromotionInfo, and on success starts ShowLandscapeCrossPromo. That coroutine builds
 * the image URL from the deserialized path and writes the download into
 * FullScreenLandscapeTexture, which is state shared with whatever displays it.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using TMPro;
using UnityEngine.UI;

public class CrossPromotionManager : Singleton<CrossPromotionManager> {



	// URLS
	string XML_URL = "http://promo-server.example/GetCrossPromoAdsForGame.aspx?gameId=";

	
	
	/// <summary>
	/// Appended as text to XML_URL, so a GameID of 42 requests the URL ending in "gameId=42".
	/// </summary>
	public int GameID;
	public CrossPromotionInfo crossPromotionInfo ;

	public Texture2D FullScreenProtraitTexture
	{
	  get;
	  set;
	}

	public Texture2D FullScreenLandscapeTexture
	{
	  get;
	  set;
	}

	public Texture2D SmallPromoTexture
	{
	  get;
	  set;
	}




	public override void Awake()
	{
		base.Awake();
	}

	
	// Use this for initialization
	void Start () 
	{	

		Init ();

		if(IsInternetWorking())
		{
			StartCoroutine("LoadXML");
			
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

void Init()
{
	crossPromotionInfo = new CrossPromotionInfo() ;
	// LoadImageIntoTexture writes into an existing texture and resizes it, so a small placeholder
	// is allocated here before the landscape download writes into it.
	FullScreenLandscapeTexture = new Texture2D(10,10,TextureFormat.ARGB32, false);

}


	public IEnumerator LoadXML()
	{           
	      Debug.Log(" LoadXML  -----  CrossPromotionManager");

	 
         string url = XML_URL +GameID;              
     
          WWW www = new WWW(url);                   
         
          yield return www;
     
         // On a request error nothing is deserialized, so crossPromotionInfo stays the empty
         // instance created in Init.
         if(string.IsNullOrEmpty(www.error)  )
	     {
	     	   DeserializeXML(www.text);
	     }
          StopCoroutine("LoadXML");
          Debug.Log(www.text);

     		 // The landscape download starts only after a successful fetch, so its URL is built
     		 // from the deserialized path.
     		 if(string.IsNullOrEmpty(www.error))
     		 {
     		 	 StartCoroutine("ShowLandscapeCrossPromo");
     		 }

     	


	}




	public void DeserializeXML(string xmlData)
	{  
		if(string.IsNullOrEmpty(xmlData) == false)
		{
		XmlSerializer deserializer = new XmlSerializer(typeof(CrossPromotionInfo));
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		// Together with the null resolver, the reader skips any DTD and resolves no external
		// resources while parsing.
		readerSettings.DtdProcessing = DtdProcessing.Ignore;
		readerSettings.XmlResolver = null;
		// Replaces the whole object, so any field absent from the XML takes the default of a new
		// CrossPromotionInfo.
		crossPromotionInfo = (CrossPromotionInfo) deserializer.Deserialize(XmlReader.Create(new StringReader(xmlData), readerSettings));      

		string desertxt  = crossPromotionInfo.ID + " " +
			crossPromotionInfo.AdName + "   " +
			crossPromotionInfo.ProtraitImagePath+ "  "  +
			crossPromotionInfo.SmallImagePath+ "   " +
			crossPromotionInfo.URL;

		Debug.Log(desertxt);

		}   

	}



	public string GetProtriatImagePath()
	{
		if(crossPromotionInfo != null)
		{
			// The stored path is relative and is appended to the fixed server root. The null check
			// covers only the object, so an empty path yields just the root.
			return "http://promo-server.example/" +crossPromotionInfo.ProtraitImagePath;
		}
		return string.Empty;
	}

	public string GetLandScapeImagePath()
	{
		if(crossPromotionInfo != null)
		{
			return "http://promo-server.example/" +crossPromotionInfo.LandscapeImagePath;
		}
		return string.Empty;
	}

	public string GetSmallPromoImagePath()
	{
		if(crossPromotionInfo != null)
		{
			return "http://promo-server.example/" +crossPromotionInfo.SmallImagePath;
		}
		return string.Empty;
	}


		IEnumerator ShowProtriatCrossPromo()
		{
			WWW www = new WWW(GetProtriatImagePath());
			// yield return on the request waits until the download has finished, so the loop body
			// normally runs only once.
			while(www.isDone == false)
			{
				yield return www;
				www.LoadImageIntoTexture(FullScreenProtraitTexture);			
			}			
			StopCoroutine("ShowProtriatCrossPromo");		
		}
		
		IEnumerator ShowLandscapeCrossPromo()
		{
			WWW www = new WWW(GetLandScapeImagePath());
			while(www.isDone == false)
			{
				yield return www;
				www.LoadImageIntoTexture(FullScreenLandscapeTexture);			
			}			
			StopCoroutine("ShowLandscapeCrossPromo");		
		}


		IEnumerator ShowSmallCrossPromo()
		{
			WWW www = new WWW(GetSmallPromoImagePath());
			while(www.isDone == false)
			{
				yield return www;
				www.LoadImageIntoTexture(SmallPromoTexture);			
			}			
			StopCoroutine("ShowFullScreenCrossPromo");		
		}


		public bool IsInternetWorking()
		{


					// Only NotReachable returns false; the two reachable cases just log, and the
					// final return true covers any other value.
					if(Application.internetReachability == NetworkReachability.NotReachable)
					{
						Debug.Log(" No Internet right now");
						return false;
					}
					else if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
					{
						Debug.Log("Reachable via carrier data network.");
						return true;
					}else if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
					{
						 Debug.Log("Reachable via Local Area Network.");
						return true;
					}
			return true;
		}


		

}

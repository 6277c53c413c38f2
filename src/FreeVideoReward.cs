/*
 * Types for XmlSerializer: a VideoRewards root element holds a VideoRewardsList array of
 * VideoReward entries, each with ID and Name.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("VideoRewards")]
public class VideoRewards
{
    [XmlArray("VideoRewardsList")]
    [XmlArrayItem (typeof(VideoReward))]
    public VideoReward[] VideoRewardList { get; set; }
}

[System.Serializable]
public class VideoReward
{
    public int ID { get; set; }

    public string Name { get; set; }
}

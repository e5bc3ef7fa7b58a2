/*
 * Serializable value with a tracking id and a string dictionary of extra info; the constructor
 * creates the dictionary empty, while a default struct leaves both properties null.
 */
using System;
using System.Collections.Generic;

[Serializable]
public struct YandexAppMetricaPreloadInfo
{
	public string TrackingId { get; private set; }
	public Dictionary<string, string> AdditionalInfo { get; private set; }

	public YandexAppMetricaPreloadInfo(string trackingId)
	{
		this.TrackingId = trackingId;
		this.AdditionalInfo = new Dictionary<string, string>();
	}
}

/*
 * Serializable base record shared by the delay, PNR and platform flight classes: flight number,
 * origin, destination, and departure and arrival times.
 */
using System;
using System.Linq;

namespace GARVENEX.PlatObject.Object;

[Serializable]
public class FlightInfoBase
{
	/// <summary>
	/// Both DateTime fields read as DateTime.MinValue and the string fields as null until assigned.
	/// </summary>
	private DateTime arriveTime;

	private string flightNum;

	private string from;

	private DateTime leaveTime;

	private string to;

	public DateTime ArriveTime
	{
		get
		{
			return arriveTime;
		}
		set
		{
			arriveTime = value;
		}
	}

	public string FlightNum
	{
		get
		{
			return flightNum;
		}
		set
		{
			flightNum = value;
		}
	}

	public string From
	{
		get
		{
			return from;
		}
		set
		{
			from = value;
		}
	}

	public DateTime LeaveTime
	{
		get
		{
			return leaveTime;
		}
		set
		{
			leaveTime = value;
		}
	}

	public string To
	{
		get
		{
			return to;
		}
		set
		{
			to = value;
		}
	}
}

/*
 * Extends the base flight record with terminal, status and delay-possibility strings, plus planned
 * and actual departure and arrival times, all kept as raw strings.
 */
using System;

namespace GARVENEX.PlatObject.Object;

/// <summary>
/// The attribute is not inherited, so this class needs its own copy to be serializable; the base
/// class carries one too, which serializing the inherited fields requires.
/// </summary>
[Serializable]
public class FlightInfo4Delay : FlightInfoBase
{
	private string arriveTerminal;

	private string delayPossibility;

	private string flightStatus;

	private string leaveTerminal;

	/// <summary>
	/// Unlike the inherited DateTime times, these are strings, so no parsing or format check
	/// happens here.
	/// </summary>
	private string planeArriveTime;

	private string planeLeaveTime;

	private string realArriveTime;

	private string realLeaveTime;

	public string ArriveTerminal
	{
		get
		{
			return arriveTerminal;
		}
		set
		{
			arriveTerminal = value;
		}
	}

	public string DelayPossibility
	{
		get
		{
			return delayPossibility;
		}
		set
		{
			delayPossibility = value;
		}
	}

	public string FlightStatus
	{
		get
		{
			return flightStatus;
		}
		set
		{
			flightStatus = value;
		}
	}

	public string LeaveTerminal
	{
		get
		{
			return leaveTerminal;
		}
		set
		{
			leaveTerminal = value;
		}
	}

	public string PlaneArriveTime
	{
		get
		{
			return planeArriveTime;
		}
		set
		{
			planeArriveTime = value;
		}
	}

	public string PlaneLeaveTime
	{
		get
		{
			return planeLeaveTime;
		}
		set
		{
			planeLeaveTime = value;
		}
	}

	public string RealArriveTime
	{
		get
		{
			return realArriveTime;
		}
		set
		{
			realArriveTime = value;
		}
	}

	public string RealLeaveTime
	{
		get
		{
			return realLeaveTime;
		}
		set
		{
			realLeaveTime = value;
		}
	}
}

/*
 * Extends the base flight record with an array of cabin entries, plane, ticket source and an
 * ffinfo string.
 */
using System;

namespace GARVENEX.PlatObject.Object;

[Serializable]
public class FlightInfo4Plat : FlightInfoBase
{
	private CabinInfo[] cabinInfo;

	private string ffinfo;

	private string plane;

	private string ticketSource;

	/// <summary>
	/// Returns the stored array itself, not a copy, so changes a caller makes to its elements show
	/// up in this object; it is null until set.
	/// </summary>
	public CabinInfo[] CabinInfo
	{
		get
		{
			return cabinInfo;
		}
		set
		{
			cabinInfo = value;
		}
	}

	public string Ffinfo
	{
		get
		{
			return ffinfo;
		}
		set
		{
			ffinfo = value;
		}
	}

	public string Plane
	{
		get
		{
			return plane;
		}
		set
		{
			plane = value;
		}
	}

	public string TicketSource
	{
		get
		{
			return ticketSource;
		}
		set
		{
			ticketSource = value;
		}
	}
}

/*
 * Extends the base flight record with a cabin name, commission figures, a ticket price, a flight
 * date and a combined route string.
 */
using System;

namespace GARVENEX.PlatObject.Object
{
	public class FlightInfo4PNR : FlightInfoBase
	{
		private string cabinName;

		private decimal commission;

		private decimal commissionPrice;

		/// <summary>
		/// Stored apart from the inherited LeaveTime; nothing keeps the two in step, and it reads
		/// as DateTime.MinValue until set.
		/// </summary>
		private DateTime flightDate;

		/// <summary>
		/// Kept separately from the inherited From and To; setting one does not update the others.
		/// </summary>
		private string fromTo;

		private decimal ticketPrice;

		public string CabinName
		{
			get
			{
				return cabinName;
			}
			set
			{
				cabinName = value;
			}
		}

		public decimal Commission
		{
			get
			{
				return commission;
			}
			set
			{
				commission = value;
			}
		}

		public decimal CommissionPrice
		{
			get
			{
				return commissionPrice;
			}
			set
			{
				commissionPrice = value;
			}
		}

		public DateTime FlightDate
		{
			get
			{
				return flightDate;
			}
			set
			{
				flightDate = value;
			}
		}

		public string FromTo
		{
			get
			{
				return fromTo;
			}
			set
			{
				fromTo = value;
			}
		}

		public decimal TicketPrice
		{
			get
			{
				return ticketPrice;
			}
			set
			{
				ticketPrice = value;
			}
		}
	}
}

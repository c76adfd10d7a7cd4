/*
 * Holds one fare's price components per passenger type (commission rate and amount, added agent
 * rate and amount, ticket price, airport fee, fuel fee and tax), each as an independent settable
 * value.
 */
using System;

namespace GARVENEX.PlatObject.Object
{
	public class FareInfo
	{
		/// <summary>
		/// Any int is accepted; nothing here checks the value.
		/// </summary>
		private int passengerType;

		/// <summary>
		/// No property derives one value from another: changing CommissionRate leaves
		/// CommissionPrice untouched, so callers must keep each rate and its amount consistent
		/// themselves.
		/// </summary>
		private decimal commissionRate;

		private decimal commissionPrice;

		private decimal addedAgentRate;

		private decimal addedAgentPrice;

		private decimal ticketPrice;

		private decimal airportFee;

		private decimal fuelFee;

		private decimal tax;

		public int PassengerType
		{
			get
			{
				return passengerType;
			}
			set
			{
				passengerType = value;
			}
		}

		public decimal CommissionRate
		{
			get
			{
				return commissionRate;
			}
			set
			{
				commissionRate = value;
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

		public decimal AddedAgentRate
		{
			get
			{
				return addedAgentRate;
			}
			set
			{
				addedAgentRate = value;
			}
		}

		public decimal AddedAgentPrice
		{
			get
			{
				return addedAgentPrice;
			}
			set
			{
				addedAgentPrice = value;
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

		public decimal AirportFee
		{
			get
			{
				return airportFee;
			}
			set
			{
				airportFee = value;
			}
		}

		public decimal FuelFee
		{
			get
			{
				return fuelFee;
			}
			set
			{
				fuelFee = value;
			}
		}

		public decimal Tax
		{
			get
			{
				return tax;
			}
			set
			{
				tax = value;
			}
		}
	}
}

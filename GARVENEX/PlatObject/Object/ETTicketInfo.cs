namespace GARVENEX.PlatObject.Object
{
	/// <summary>
	/// Holds ticket amounts and identifiers as plain strings. No member parses, validates or
	/// relates them. A caller that needs numbers must convert Fare, Tax, TotalAmount and the rest
	/// itself, and must not assume TotalAmount equals any sum of the other fields.
	/// </summary>
	public class ETTicketInfo
	{
		/// <summary>
		/// Like every field here, this starts as null until its setter runs, because the
		/// constructor assigns nothing.
		/// </summary>
		private string cnTax;

		private string eticketNo;

		private string fare;

		private string otherTax;

		private string pnrNo;

		private string remark;

		private string tax;

		/// <summary>
		/// Kept independent of Fare and the tax fields, so setting those does not update this
		/// value.
		/// </summary>
		private string totalAmount;

		/// <summary>
		/// Stored apart from the amounts it could describe, so a currency and an amount can be set
		/// out of step with each other.
		/// </summary>
		private string totalCurrType;

		private string totalPremium;

		private string yqTax;

		/// <summary>
		/// Each accessor carries NoInlining, which tells the JIT to keep it as a real call instead
		/// of folding the field access into the caller. It changes no returned or stored value.
		/// </summary>
		public string CnTax
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return cnTax;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Stores the reference exactly as given, including null or an empty string, with
				// no trimming or format check.
				cnTax = value;
			}
		}

		public string EticketNo
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return eticketNo;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				eticketNo = value;
			}
		}

		public string Fare
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return fare;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				fare = value;
			}
		}

		public string OtherTax
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return otherTax;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				otherTax = value;
			}
		}

		/// <summary>
		/// Kept as a separate string from EticketNo, and neither setter reads or changes the other.
		/// </summary>
		public string PnrNo
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pnrNo;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pnrNo = value;
			}
		}

		public string Remark
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return remark;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				remark = value;
			}
		}

		public string Tax
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return tax;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				tax = value;
			}
		}

		public string TotalAmount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return totalAmount;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				totalAmount = value;
			}
		}

		public string TotalCurrType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return totalCurrType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				totalCurrType = value;
			}
		}

		public string TotalPremium
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return totalPremium;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				totalPremium = value;
			}
		}

		/// <summary>
		/// Last of the eleven string properties, and like the rest a plain pass-through to its
		/// backing field.
		/// </summary>
		public string YqTax
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return yqTax;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				yqTax = value;
			}
		}

		/// <summary>
		/// Leaves all eleven fields null. Callers fill them through the setters in any order, since
		/// no property reads another.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ETTicketInfo()
		{
		}
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

namespace LanvoRix
{
	/// <summary>
	/// One named amount, such as 100 "Gold".
	/// </summary>
	[Serializable]
	public class CurrencyValue
	{
		[SerializeField] private string _currency;
		[SerializeField] private decimal _value;

		public CurrencyValue(string currency, decimal value)
		{
			_currency = currency;
			_value = value;
		}

		public string Currency => _currency;
		public decimal Value => _value;
	}

	/// <summary>
	/// Named amounts, in the order they were given.
	/// </summary>
	[Serializable]
	public class Currencies
	{
		public const string XP = "XP";

		[SerializeField] private List<CurrencyValue> _values = new List<CurrencyValue>();

		public Currencies(params CurrencyValue[] values)
		{
			_values.AddRange(values);
		}

		public int KeyCount => _values.Count;

		public static Currencies XPCurrency(decimal amount)
		{
			return new Currencies(new CurrencyValue(XP, amount));
		}

		public CurrencyValue GetCurrency(int index)
		{
			return _values[index];
		}

		/// <summary>
		/// 0 when the currency is not held.
		/// </summary>
		public decimal GetValue(string currency)
		{
			var value = _values.Find(v => v.Currency == currency);
			return value == null ? 0m : value.Value;
		}

		/// <summary>
		/// True when the currency is held with an amount that is not (about) zero.
		/// </summary>
		public bool ContainsApproximate(string currency)
		{
			return IsNotEmpty(GetValue(currency));
		}

		public Currencies WithoutEmpty()
		{
			return new Currencies(_values.FindAll(v => IsNotEmpty(v.Value)).ToArray());
		}

		private static bool IsNotEmpty(decimal value)
		{
			return Math.Abs(value) >= 0.001m;
		}
	}
}

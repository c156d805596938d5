using System;
using System.Collections.Generic;
using LanvoRix;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The player's currencies, kept in storage under their names, and the level that the XP reaches.
	/// </summary>
	public class CIGGameState : GameState<CIGGameState>
	{
		/// <summary>
		/// The total XP at which each level starts: level 1 at the first entry, level 2 at the next.
		/// </summary>
		[SerializeField] private List<long> _levelXp;

		public int Level
		{
			get
			{
				var xp = GetValue(Currencies.XP, 0m);
				var level = 1;
				while (level < _levelXp.Count && _levelXp[level] <= xp)
					level++;
				return level;
			}
		}

		public void GiveCurrencies(Currencies currencies)
		{
			AddCurrencies(currencies, 1m);
		}

		/// <summary>
		/// Adds the currencies; XP among them raises the level.
		/// </summary>
		public void EarnCurrencies(Currencies currencies, object source)
		{
			AddCurrencies(currencies, 1m);
		}

		public void SpendCurrencies(Currencies currencies)
		{
			AddCurrencies(currencies, -1m);
		}

		public bool CanAfford(Currencies cost)
		{
			for (var i = 0; i < cost.KeyCount; i++)
			{
				var value = cost.GetCurrency(i);
				if (GetValue(value.Currency, 0m) < value.Value)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The XP from the current XP to the level that many levels up (the last level at most).
		/// </summary>
		public decimal GetXpForLevelsUp(int levels)
		{
			var level = Math.Min(Level - 1 + levels, _levelXp.Count - 1);
			return Math.Max(0m, _levelXp[level] - GetValue(Currencies.XP, 0m));
		}

		private void AddCurrencies(Currencies currencies, decimal sign)
		{
			for (var i = 0; i < currencies.KeyCount; i++)
			{
				var value = currencies.GetCurrency(i);
				SetValue(value.Currency, GetValue(value.Currency, 0m) + sign * value.Value);
			}
		}
	}
}

// Stand-in for the platform app store (a billing service, not rebuilt): every purchase is answered
// unpaid. Only a test's own call to AnswerPaidForTest makes it answer paid.
using System;

namespace AppStoreSdk
{
	public static class AppStore
	{
		private static bool _answerPaid;

		public static void AnswerPaidForTest(bool paid)
		{
			_answerPaid = paid;
		}

		/// <summary>Answers the purchase of the product at once: paid or not.</summary>
		public static void Purchase(string productId, Action<bool> onResult)
		{
			Console.WriteLine("App store: purchase of " + productId + (_answerPaid ? " paid" : " not paid"));
			onResult(_answerPaid);
		}
	}
}

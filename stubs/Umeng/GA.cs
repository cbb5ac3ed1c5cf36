// Stand-in for the Umeng analytics plugin's GA: game events, each logged.
using UnityEngine;

namespace Umeng {
	public static class GA {
		public enum BonusSource {
			Source4,
			Source10,
		}

		public enum PaySource {
			Source10,
		}

		/// <summary>
		/// Events are only logged here; the Umeng plugin sends them to the Umeng analytics service.
		/// </summary>
		public static void StartLevel(string level) {
			Debug.Log("Umeng.GA.StartLevel " + level);
		}

		public static void FinishLevel(string level) {
			Debug.Log("Umeng.GA.FinishLevel " + level);
		}

		public static void FailLevel(string level) {
			Debug.Log("Umeng.GA.FailLevel " + level);
		}

		public static void Bonus(double coin, BonusSource source) {
			Debug.Log("Umeng.GA.Bonus " + coin + " " + source);
		}

		public static void Buy(string item, int amount, double price) {
			Debug.Log("Umeng.GA.Buy " + item + " " + amount + " " + price);
		}

		public static void Use(string item, int amount, double price) {
			Debug.Log("Umeng.GA.Use " + item + " " + amount + " " + price);
		}

		public static void Pay(double cash, PaySource source, double coin) {
			Debug.Log("Umeng.GA.Pay " + cash + " " + source + " " + coin);
		}

		public static void Pay(double cash, PaySource source, string item, int amount, double price) {
			Debug.Log("Umeng.GA.Pay " + cash + " " + source + " " + item + " " + amount + " " + price);
		}
	}
}

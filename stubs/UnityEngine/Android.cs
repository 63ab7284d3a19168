// Stand-in for Unity's Android bridge and for the game's Android activity with the publisher SDK behind
// it (ads, billing, review dialog, remote settings). Nothing reaches a device or a store: each call is
// kept in Calls and printed, and the activity answers by UnitySendMessage to the Service object, as the
// SDK does. Billing answers unpaid, and no order is owed, unless a test's own call says otherwise; the
// code-exchange dialog takes no code (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject
	{
		readonly object target;
		internal AndroidJavaObject(object target) { this.target = target; }

		public T GetStatic<T>(string fieldName)
		{
			if (target as string == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject(GameActivity.current);
			throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null)
				throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
			string call = methodName + "(" + string.Join(", ", args) + ")";
			GameActivity.current.Calls.Add(call);
			Debug.Log("activity: " + call);
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// <summary>The game's activity: its methods are the ones that Service calls by name.</summary>
	public class GameActivity
	{
		internal static GameActivity current = new GameActivity();
		public static GameActivity Current => current;

		/// <summary>Every call, in order, as "name(args)".</summary>
		public readonly List<string> Calls = new List<string>();
		/// <summary>The object that UnitySendMessage answers.</summary>
		public string Receiver = "Main Camera";
		/// <summary>Remote settings, as the publisher's console would give them.</summary>
		public int VideoButton = 1, CommentButton = 1, NoTestRatio = 100, AdsLevel = 0, UIType = 1;
		bool paid;
		int owedOrder;

		/// <summary>For a test only: billing answers paid from now on.</summary>
		internal void AnswerPaidForTest() { paid = true; }
		/// <summary>For a test only: the store owes this order, delivered at the next check.</summary>
		internal void OweOrderForTest(int order) { owedOrder = order; }

		void UnitySendMessage(string methodName, object message) => GameObject.Find(Receiver)?.SendMessage(methodName, message.ToString());

		public void SDKPay(int index, int order) => UnitySendMessage("GetPayCallback", paid ? "true" : "false");

		public void check_Budan_Now()
		{
			int order = owedOrder;
			owedOrder = 0;
			UnitySendMessage("GetBudanCallback", order);
		}

		public void show_Ex_Dialog() { }
		public void show_Inter_Video_Ad(int num) => UnitySendMessage("GetVideoCallback", "true");
		public void show_Inter_Video_Ad(int gameID, int rewardID) => UnitySendMessage("GetVideoCallback", "true");
		public void show_Cm_Dialog(int num) => UnitySendMessage("GetCmCallback", "true");
		public void get_Show_Video_Button() => UnitySendMessage("GetValueOfVideoCallback", VideoButton);
		public void get_Show_Cm_Button() => UnitySendMessage("GetValueOfCommentCallback", CommentButton);
		public void get_NoTest_BL() => UnitySendMessage("GetPercentCallback", NoTestRatio);
		public void get_Show_Ad_Level() => UnitySendMessage("GetShowAdsLevel", AdsLevel);
		public void get_UI_Type() => UnitySendMessage("GetUIType", UIType);
		public void show_Inter_Ad() { }
		public void showToast(string text) { }
		public void gameExit() { }
		public void JD_MoreGame() { }
		public void show_Phone_Vibrator() { }
		public void in_Maps_Screen() { }
		public void in_Game_Screen() { }
	}
}

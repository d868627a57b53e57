// Stand-in for the in-app store (the platform's purchase service that the game's DatabaseUsage
// calls). Nothing is sold: every purchase answers unpaid, unless a test's own call to AnswerPaid
// makes it answer paid. Each request prints a line.
using UnityEngine;

public static class Store
{
	static bool paid;

	/// <summary>True once Setup has run.</summary>
	public static bool IsSetUp { get; private set; }

	public static void Setup()
	{
		IsSetUp = true;
		Debug.Log("Store set up");
	}

	/// <summary>Asks to buy the product; the answer is paid only after AnswerPaid(true).</summary>
	public static bool Buy(string product)
	{
		Debug.Log("Store: buy " + product + ": " + (paid ? "paid" : "unpaid"));
		return paid;
	}

	/// <summary>For tests only: makes the following purchases answer paid or unpaid.</summary>
	public static void AnswerPaid(bool answer)
	{
		paid = answer;
	}
}

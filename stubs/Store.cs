// Stand-in for the in-app store (the platform's purchase service that the game's DatabaseUsage
// calls). Nothing is sold: every purchase answers unpaid, unless a test's own call to AnswerPaid
// makes it answer paid.
using System;
using System.Collections.Generic;

public static class Store
{
	static bool paid;

	/// <summary>True once Setup has run.</summary>
	public static bool IsSetUp { get; private set; }

	/// <summary>The products asked for, in order.</summary>
	public static List<string> requests = new List<string>();

	public static void Setup()
	{
		IsSetUp = true;
		Console.WriteLine("Store: set up");
	}

	/// <summary>Asks to buy the product; the answer is paid only after AnswerPaid(true).</summary>
	public static bool Buy(string product)
	{
		requests.Add(product);
		Console.WriteLine("Store: buy " + product + ": " + (paid ? "paid" : "unpaid"));
		return paid;
	}

	/// <summary>For tests only: makes the following purchases answer paid or unpaid.</summary>
	public static void AnswerPaid(bool answer)
	{
		paid = answer;
	}
}

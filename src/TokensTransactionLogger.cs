/*
 * Token-transaction analytics event recording the transaction type, the amount and the balance
 * passed by the caller.
 */
using UnityEngine;

public sealed class TokensTransactionLogger : SeltadexLogger
{
	public string transaction_type;
	public int amount;
	public int balance;

	public TokensTransactionLogger(string type, int amount, int balance) : base(PrismHelper.PrismEvents.TokensTransaction)
	{
		transaction_type = type;
		this.amount = amount;
		this.balance = balance;
	}
}

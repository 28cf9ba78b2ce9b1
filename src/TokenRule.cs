/*
 * Serializable pair of an action key and its token price.
 */
using System;

[Serializable]
public class TokenRule
{
	public string TokenRuleVerbKey;
	public int TokenRuleVerbValue;
}

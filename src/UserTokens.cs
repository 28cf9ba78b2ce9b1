/*
 * Serializable token wallet; Balance returns the Tb field unchanged.
 */
using System;

[Serializable]
public class UserTokens
{
	public string Thsh;
	public int Tb;

	public int Balance()
	{
		return Tb;
	}
}

/*
 * Serializable container holding a single authentication token string.
 */
using System;

[Serializable]
public class AzureUser
{
	public string authenticationToken;
}

/*
 * Serializable record of one transfer: year and date, both clubs by id, name and nation, and the
 * fee with its currency.
 */
using System;

[Serializable]
public class PlayerTransfer
{
	public int Year;
	public string Date;
    public int ClubFrom;
    public int ClubTo;
    public string ClubFromName;
    public string ClubToName;
    public int ClubFromNation;
    public int ClubToNation;
	public int TransferFee;
	public int TransferFeeCurrency;
}

/*
 * Defines the option lists for node properties. On most members a DescriptionAttribute from
 * System.ComponentModel holds the display text, which differs from the member name where spaces,
 * punctuation or abbreviations are wanted. Six of the lists give 0 to a "Niet ingevuld" member,
 * and 0 is also the value an enum field holds before anything is assigned, so an unset property
 * reads as unfilled. The two Factor enums have no 0 member.
 */
using System;
using System.ComponentModel;
using TorvoVo;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
	/// <summary>
	/// These values are not positions: Groot, Middel and Klein carry 2, 3 and 10, so casting a
	/// member to int yields that number, and the order of the values is not the order of the sizes.
	/// </summary>
	public enum FactorForChannel : int
	{
		[Description("Groot")]
		Groot = 2,
		[Description("Middel")]
		Middel = 3,
		[Description("Klein")]
		Klein = 10,
	}

	/// <summary>
	/// Uses the same three names as FactorForChannel but with 1, 6 and 30, so a value cast from one
	/// of these enums must not be read as the other.
	/// </summary>
	public enum FactorForRiver : int
	{
		[Description("Groot")]
		Groot = 1,
		[Description("Middel")]
		Middel = 6,
		[Description("Klein")]
		Klein = 30,
	}

	[Serializable]
	public enum TAfsluiterSet : int
	{
		[Description("Niet ingevuld")]
		NietIngevuld = 0,
		[Description("Geen afvoer")]
		GeenAfvoer = 1,
		[Description("Handbediend (gesloten)")]
		HandafsluiterGesloten = 2,
		[Description("Handbediend (open)")]
		HandafsluiterOpen = 3,
		[Description("Automatisch")]
		AutoAfsluiter = 4,
		[Description("Afvoer zonder afsluiter")]
		AfvoerOpen = 5,
	}

	/// <summary>
	/// akUserSys (3) equals akUser | akSysteem (1 | 2) as numbers, although the enum has no Flags
	/// attribute.
	/// </summary>
	public enum TAlgKenmerk : int
	{
		akOnbekend = 0,
		akUser = 1,
		akSysteem = 2,
		akUserSys = 3,
		akCalc = 4,
	}     

	public enum TAutomatisme : int
	{
		[Description("Niet ingevuld")]
		taNietIngevuld = 0,
		[Description("Niet van toepassing")]
		taNietVanToepassing            = 1,
		[Description("Niet aanwezig")]
		NietAanwezig = 2,
		[Description("Niet automatisch")]
		Niet_automatisch = 3,
		[Description("Automatisch")]
		ZijnAutomatisch = 4,
	}

	/// <summary>
	/// Values run from 0 to 10 without gaps. Several descriptions are shortened labels, such as
	/// "Bedr.brandw deluge blussing" for bedrijfsbrandweer_deluge.
	/// </summary>
	public enum TBlusInstallatie: int
	{
		[Description("Niet ingevuld")]
		biNietIngevuld = 0,
		[Description("Sprinklers")]
		sprinklers = 1,
		[Description("Deluge")]
		deluge = 2,
		[Description("Automatische gasblusinstallatie")]
		automatische_gasblusinstallatie = 3,
		[Description("Lokale brandweer + droog deluge")]
		lokale_brandweer_droog_deluge = 4,
		[Description("Hi-Ex")]
		HiEx = 5,
		[Description("Bedr.brandw deluge blussing")]
		bedrijfsbrandweer_deluge = 6,
		[Description("Bedr.brandweer droge blussing")]
		bedrijfsbrandweer_droog = 7,
		[Description("Bedrijfsbrandweer + binnenaanval(6 min)")]
		bedrijfsbrandweer_binnenaanval_6_min = 8,
		[Description("Bedrijfsbrandweer + binnenaanval(15 min)")]
		bedrijfsbrandweer_binnenaanval_15_min = 9,
		[Description("Hi-Ex + inside air")]
		HiEx_inside_air = 10,
	}

	public enum TBlusStof : int
	{
		[Description("Niet ingevuld")]
		bsNietIngevuld = 0,          
		[Description("Schuim")]
		bsSchuim = 1,           
		[Description("Water")]
		bsWater = 2,           
	}

	public enum TBrandBeveiligingsSysteem : int
	{
		[Description("Niet ingevuld")]
		bbsNietinGevuld = 0,
		[Description("Geen")]
		bbsGeen = 1,
		[Description("Sprinkler")]
		bbsSprinkler = 2,
		[Description("Schuim")]
		bbsSchuim = 3,
		[Description("SchuimSprinkler")]
		bbsSchuimSprinkler = 4,
	}

	public enum TClustering : int
	{
		[Description("Niet ingevuld")]
		clusNietIngevuld = 0,
		[Description("Geen")]
		GeenClustering = 1,
		[Description("Boxcontainers")]
		Boxcontainers = 2,
		[Description("Pallets")]
		Pallets = 3,
	}
}

/*
 * Two-letter country codes used for region checks, with None first as value zero.
 */
namespace EasyMobile
{
	public enum EEACountries
	{
		None,
		AT,
		BE,
		BG,
		HR,
		CY,
		CZ,
		DK,
		EE,
		FI,
		FR,
		DE,
		GR,
		HU,
		IE,
		IT,
		LV,
		LT,
		LU,
		MT,
		NL,
		PL,
		PT,
		RO,
		SK,
		SI,
		ES,
		SE,
		GB,
		GF,
		PF,
		TF,
		EL,
		UK,
		IS,
		LI,
		NO,
		CH,
		AL,
		BA,
		MK,
		XK,
		ME,
		RS,
		TR
	}
}

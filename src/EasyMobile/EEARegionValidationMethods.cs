/*
 * Ways an EEA region check can be made: service, telephony, timezone, locale.
 */
namespace EasyMobile
{
	public enum EEARegionValidationMethods
	{
		GoogleService,
		Telephony,
		Timezone,
		Locale
	}
}

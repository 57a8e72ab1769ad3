/*
 * Declares a data-privacy consent contract: a readable status, grant and revoke calls, and an
 * event carrying a status.
 */
using System;

namespace EasyMobile
{
	public interface IConsentRequirable
	{
		event Action<ConsentStatus> DataPrivacyConsentUpdated;

		ConsentStatus DataPrivacyConsent
		{
			get;
		}

		void GrantDataPrivacyConsent();

		void RevokeDataPrivacyConsent();
	}
}

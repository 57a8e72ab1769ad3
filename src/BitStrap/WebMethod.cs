namespace BitStrap
{
	/// <summary>
	/// Method to use when sending HTTP Requests to the web service.
	/// </summary>
	public enum WebMethod
	{
		/// <summary>
		/// Only GET and POST exist, so other HTTP verbs cannot be expressed.
		/// </summary>
		GET,
		POST
	}

}

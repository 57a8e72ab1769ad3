using UnityEngine;
using UnityEngine.Networking;

namespace BitStrap
{
    /// <summary>
    /// A class that implements methods to test HTTP Responses in a <see cref="WebController"/>, it also has the function that handles the result of an HTTP request.
    /// </summary>
    public interface IWebRequest
    {

        //  REQUESTS  -----------------------------------------------------------------------------------------------

        void RespondToResult(WebApi api, Result<string, WebError> result);

    }

}

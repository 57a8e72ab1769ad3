using System.Linq;
using UnityEngine;

namespace BitStrap
{
    /// <summary>
    /// A class that implements methods to send HTTP requests to a specific URL.
    /// It can be set as a field of a <see cref="WebApi"/> instance in order to use their Setup() and Test() methods to setup their requests.
    /// </summary>
    public interface IWebController
    {

        //  PROPERTIES  --------------------------------------------------------------------------------------------------

        /// <summary>
        /// The name of this controller. Used to generate the name of web actions in the WebApi that uses it.
        /// </summary>
        string Name
        {
            // Feeds the generated web action names in WebApi, so renaming a controller renames its
            // actions.
            get;
        }

        /// <summary>
        /// The Web API instance in charge of the setup of this controller.
        /// It's usually the instance where this controller is defined in its fields.
        /// The value contained here should not modifed from outside the API class once it has been setup. 
        /// </summary>
        WebApi Api
        {
            // Assigned by Setup(api). Afterwards only the API class should change it, and other
            // code should only read it.
            get;
        }


        //  INTERFACE  ---------------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets up all the <see cref="WebActions"/> that are defined on this controller, it also sets the <see cref="Api"/> property.
        /// </summary>
        void Setup(WebApi api);

    }

}

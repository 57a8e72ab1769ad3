namespace BitStrap
{
    /// <summary>
    /// Data used by a <see cref="WebAction"/>. It can contain a list of web arguments and a list of HTTP headers.
    /// </summary>
    public struct WebActionData
    {
        /// <summary>
        /// The arguments in this data, this values should match the parameters at the same position of the method that creates the function delegate using this data.
        /// The types set in the <see cref="WebAction.argumentType"/> should match the types of these values.
        /// </summary>
        public object[] values;


        //  FIELDS  --------------------------------------------------------------------------------------------------

        /// <summary>
        /// Optional headers in this data.
        /// This list will override any header with the same name defined in the parent <see cref="WebApi"/>, or add a new header if there is no header with the same name.
        /// </summary>
        public Option<string[]> headers;
    }

}

namespace DataCapture_MA.Util
{
    /// <summary>
    /// Common reply envelope: statusCode 0 is success, data holds the payload.
    /// </summary>
    public class ReturnBody<T>
    {
        public int statusCode { get; set; }
        public T data { get; set; }
    }
}

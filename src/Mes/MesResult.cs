namespace DataCapture_MA.Mes
{
    /// <summary>
    /// The MES reply: statusCode 0 is success, any other code is a refusal.
    /// </summary>
    public class MesResult
    {
        public int statusCode { get; set; }
    }
}

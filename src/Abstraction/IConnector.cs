namespace RAConnection.Abstraction
{
    public interface IConnector
    {
        public string ServerUrl { get; set; }
        /// <summary>
        /// Null means no RA code is set; parsed from text by SetRaCodeFromString.
        /// </summary>
        public int? RaCode { get; set; } // для ФХ ИС УЦ (отвечают на go)
        public IOperatorSigner OperatorSigner { get; set; }
        
        public void SetRaCodeFromString(string raCodeString);
    }
}

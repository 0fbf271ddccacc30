namespace ActivationSoftware.Telas
{
    /// <summary>
    /// The inputs a signature was generated from, so TabPageAssociar knows when it is stale.
    /// </summary>
    struct SignatureComponent
    {
        public string cnpj;
        public string cnpjSoft;
        public string comboCert;
        public string signature;
    }
}

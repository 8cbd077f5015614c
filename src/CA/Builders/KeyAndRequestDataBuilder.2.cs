using RAConnection.CA.PutReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Collects key and request data shared by certificate requests; the request and ReqID are both
    /// required.
    /// </summary>
    public class KeyAndRequestDataBuilder
    {
        private PutReqRequestObject _putReqObject;
        private PutReqReqChanges? _reqChanges;
        private string _reqId;
        private List<ReqIdInterconnectionObject>? _interconnections;
        private string? _reqIdTwins;
        /// <summary>
        /// Only IVO, SERVER or OTHER are expected here, but SetKeyProvider does not check the
        /// value.
        /// </summary>
        private string? _keyProvider; //IVO or SERVER or OTHER
        private string? _cardNumber;
        private string? _sscd;
        private QscdObject? _qscdObject;
        private string? _profile;
        /// <summary>
        /// Build metoda preba na vrátenie hotového objektu
        /// </summary>
        /// <returns>Výsledný objekt s všetkými nastavenými hodnotami</returns>
        public KeyAndRequestDataObject Build()
        {
            // SetRequest must have been called and ReqID must be non-blank; every other field may
            // stay null.
            if (_putReqObject is null)
                throw new RaReqBadDataEx("Request cannot be null");
            if(string.IsNullOrWhiteSpace(_reqId))
                throw new RaReqBadDataEx("ReqID cannot be null or empty");

            return new KeyAndRequestDataObject
            {
                CardNumber = _cardNumber,
                KeyProvider = _keyProvider,
                Profile = _profile,
                QSCD = _qscdObject,
                ReqID = _reqId,
                ReqIDInterconnections = _interconnections,
                ReqIDTwin = _reqIdTwins,
                Request = _putReqObject,
                RequestChanges = _reqChanges,
                SSCD = _sscd
            };
        }
        /// <summary>
        /// Metóda pre nastavenie request
        /// </summary>
        /// <param name="request">PEM base64 zakodovaný request s nastavenými atribútmi pre CAG</param>
        /// <param name="checkExt">Atribút - Pre naplnenie tagu -> Check extensions</param>
        /// <param name="checkEamil">Atribút - Pre naplnenie tagu -> Check about email disposition</param>
        /// <returns>Samé seba za účelom reťazenia metód</returns>
        public KeyAndRequestDataBuilder SetRequest(string request, bool? checkExt = null, bool? checkEamil = null)
        {
            // Each call replaces the whole request object, so flags set by an earlier call are
            // lost.
            _putReqObject = new PutReqRequestObject
            {
                RequestData = request
            };
            //Atribút "check_extensions" nemá žiaden význam pre CAG. Slúži iba pre DORRAVIA service. Hodnota je prázdna (default, teda "no")
            //Hodnota je prázdna (default, teda "no")
            if (checkExt.HasValue)
                _putReqObject.CheckExt = checkExt.Value ? "yes" : "no";
            //Atribút "check_about_email_disposition" má význam pre CAG aj pre DORRAVIA service. Hodnota je prázdna (default, teda "no")
            if (checkEamil.HasValue)
                _putReqObject.CheckEmailDisposition = checkEamil.Value ? "yes" : "no";

            return this;
        }
        /// <summary>
        /// Pre žiadosti o obnovenia, už vydaným certifikátom, je možné pridať extensions do certifikátov, ktoré sú podpisové.
        /// Nastavenie pre generovanie žiadosti o certifikát s konfiguáciou EJBCA_CAG_OCSP_new alebo EJBCA_CAG_TSA_new.
        /// Význam inštancie EjbcaOcsp.cz alebo EjbcaTsa.cz.
        /// </summary>
        /// <param name="reqChanges">Payload, vráti Endpoint</param>
        /// <returns>Samé seba za účelom reťazenia metód</returns>
        public KeyAndRequestDataBuilder SetRequestChanges(string? reqChanges)
        {
            // This always creates a RequestChanges element, even when reqChanges is null, so do
            // not call it unless changes are wanted.
            _reqChanges = new PutReqReqChanges
            {
                Insert = new PutRenReqInsert
                {
                    Extensions = reqChanges
                }
            };

            return this;
        }
        
        public KeyAndRequestDataBuilder SetReqID(string reqId)
        {
            _reqId = reqId;

            return this;
        }

        /// <summary>
        /// Each call appends one pairing, so calling it twice with the same id adds a duplicate
        /// entry; the list is created on the first call.
        /// </summary>
        public KeyAndRequestDataBuilder SetReqIDInterconnection(string reqIdInterconnection, string role, string? billingType = null)
        {
            if (_interconnections is null)
                _interconnections = new List<ReqIdInterconnectionObject>();

            _interconnections.Add(new ReqIdInterconnectionObject
            {
                Role = role,
                BillingType = billingType, // A, V
                PairReqId = reqIdInterconnection,
            });
            
            return this;
        }
        [Obsolete]
        public KeyAndRequestDataBuilder SetReqIdTwins(string reqIdTwin)
        {
            _reqIdTwins = reqIdTwin;

            return this;
        }

        public KeyAndRequestDataBuilder SetKeyProvider(string keyProvider)
        {
            _keyProvider = keyProvider;

            return this;
        }
        /// <summary>
        /// Udáva číslo elektronickej smart karty, duplicity nie je možné vydať, pokiaľ predošlý je stále platný (uvedený v OCSP a/alebo CRL)
        /// </summary>
        /// <param name="cardNumber">Číslo elektronickej smart karty</param>
        /// <returns>Samé seba za účelom reťazenia metód</returns>
        public KeyAndRequestDataBuilder SetCardNumber(string cardNumber)
        {
            _cardNumber = cardNumber;

            return this;
        }
        /// <summary>
        /// Nastavenie hodnoty SSCD.
        /// </summary>
        /// <param name="sscd">Bezpečné zariadenie pre uloženie súkromného kľúča - ZOS</param>
        /// <returns>Samé seba za účelom reťazenia metód</returns>
        [Obsolete]
        public KeyAndRequestDataBuilder SetSSCD(string sscd)
        {
            _sscd = sscd;

            return this;
        }
        /// <summary>
        /// Pokiaľ ZCA používa QSCD (Qualified signature creation device), tento parameter informuje CaG akého typu je použitý prostriedok (HSM).
        /// Endpoint reference moc nevysfetuje o tomto elemente a je možné, že sa vďaka tomu nedostal do špecifikácie.
        /// Od 2016.1 je možné pouzivat: NO ,YES. Platnosť QSCD je pre certifikáty s ext v NQCSyntax V1. Ak nepouživate NQC, tak neuvádzajte ani tento atribút: <QSCD value = YES/NO />. 
        /// </summary>
        /// <param name="use">Informácia o tom, že ZCA používa QSCD </param>
        /// <param name="id">Ik zariadenia</param>
        /// <returns>Samé seba za účelom reťazenia metód</returns>
        public KeyAndRequestDataBuilder SetQcsd(bool use, string? id = null)
        {
            // The flag always maps to "yes" or "no" and overwrites any earlier call; the device id
            // may stay null.
            _qscdObject = new QscdObject
            {
                Id = id,
                Value = use ? "yes" : "no" //atribút môže byt prazdny
            };

            return this;
        }
        /// <summary>
        /// Nastavovanie atribútu na ukladanie certifikátu v AEP profile apod. Funguje len pre vybraných partnerov.
        /// </summary>
        /// <param name="profile">AEP profil certifikátu, v ktorom bude umiestnený certifikát, napr. AEPProfile25519, finálna hodnota je inštancia pridelená v SRA</param>
        /// <returns>Samé seba za účelom reťazenia metód</returns>
        public KeyAndRequestDataBuilder SetProfile(string profile)
        {
            _profile = profile;

            return this;
        }
    }
}

using RAConnection.CA.PutReq;
using RAConnection.CA.PutRenReq;
using RAConnection.Exceptions;

namespace RAConnection.CA.Builders
{
    /// <summary>
    /// Collects the certificate properties of a renewal; both serial numbers are required.
    /// </summary>
    public class PutRenReqCertPropsBuilder
    {
        private string _renewalCertSN;
        private string _signCertSN;
        private DateTime? _renewalDate;
        private string? _certChallengePwd;
        private string? _certType;
        private string? _certPublication;
        private PutReqCertPropsSendCert? _certSend;
        private int? _certValidity;
        private string? _certPolicy;
        private string? _mpsvIk;
        
        public PutRenReqCertPropsBuilder()
        {
        }

        /// <summary>
        /// Vráti hotový objekt s nastavenými hodnotami. RenewalCertSN a SignCertSN musia byť nastavené
        /// </summary>
        /// <returns>Hotový objekt PutRenReqReq</returns>
        /// <exception cref="RaReqBadDataEx"> Ak RenewalCertSN alebo SignCertSN nie su nastavené</exception>
        public PutRenReqCertProps Build()
        {
            // Build checks only that the serial numbers are present; the 20-character limit and
            // the match between the two serial numbers described on SetSignCertSN are not checked
            // here.
            if (string.IsNullOrWhiteSpace(_renewalCertSN))
                throw new RaReqBadDataEx("RenewalCertSN is required");

            if (string.IsNullOrWhiteSpace(_signCertSN))
                throw new RaReqBadDataEx("SignCertSN is required");

            // Unset optional properties stay null, so the service applies its own defaults, such
            // as the current date when RenewalDate is null.
            return new PutRenReqCertProps
            {
                CertChallengePassword = _certChallengePwd,
                CertPolicy = _certPolicy,
                CertPublication = _certPublication,
                CertSend = _certSend,
                CertType = _certType,
                CertValidity = _certValidity,
                MpsvIk = _mpsvIk,
                RenewalCertSN = _renewalCertSN,
                RenewalDate = _renewalDate,
                SignCertSN = _signCertSN
            };
        }

        /// <summary>
        /// Nastavenie sériového čísla certifikátu v preklade "S.n. certifikátu ktorý bude obálkovaný".
        /// </summary>
        /// <param name="renewalCertSN">Sériové číslo certifikátu na obnovenie</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetRenewalCertSN(string renewalCertSN)
        {
            _renewalCertSN = renewalCertSN;

            return this;
        }

        /// <summary>
        /// Nastavenie sériového čísla certifikátu v preklade "S.n. certifikátu, ktorý bude obnovovaný"
        /// Má byť rovnaký ako primary atribút renewal_cert_sn" (z toho vyplýva, že rovnaký ako "renewal_cert_sn" pokiaľ uvádzate) + obmedzenie maximálnej dĺžky 20 chars (omit leading zeros)
        /// </summary>
        /// <param name="signCertSN">Sériové číslo certifikátu na obnovenie</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetSignCertSN(string signCertSN)
        {
            _signCertSN = signCertSN;

            return this;
        }
        /// <summary>
        /// Je možné nastaviť dátum, ktorý bude vložený do Digital Signature a/alebo verifikačného protokolu. Pokiaľ nenastavíte, CAG uvedie aktuálny dátum.
        /// </summary>
        /// <param name="date">Dátum, ktorý bude vložený do Digital Signature a/alebo verifikačného protokolu</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetRenewalDate(DateTime date)
        {
            _renewalDate = date;

            return this;
        }
        /// <summary>
        /// Nastavenie hesla pre cert profil. Hodnota atribútu 'cert_challenge_password'. Je možné nastaviť heslo pre certifikát. Podrobnosti o heslách nájdete v EJBCA dokumentácii. 
        /// </summary>
        /// <param name="challengePassword">Heslo pre certifikát</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetCertChallengePassword(string challengePassword)
        {
            _certChallengePwd = challengePassword;

            return this;
        }
        /// <summary>
        /// Nastavenie typu certifikátu, ktorý bude vytvorený pre obnovenie. Povolené sú šifrovacie a podpisové certifikáty
        /// </summary>
        /// <param name="certType">Typ certifikátu</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetCertType(string certType)
        {
            _certType = certType;

            return this;
        }
        /// <summary>
        /// Nastavenie či má by dostupný certifikát v LDAP, teda či má byť certifikát publikovaný.
        /// </summary>
        /// <param name="publicate">Má byť certifikát publikovaný</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetCertPublication(bool publicate)
        {
            // Once called, publication is always sent explicitly as "yes" or "no"; if this is
            // never called, the value stays null.
            _certPublication = publicate ? "yes": "no";

            return this;
        }
        /// <summary>
        /// Povoľuje pri vydaní automatické doručenie certifikátu niektorým z kanálov (MÔŽE BYŤ DOPLNENÉ)
        /// </summary>
        /// <param name="sendCert">Pri vydaní certifikátu zariadiť automatické doručovanie certifikátu na nastavený kanál</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetCertSend(PutReqCertPropsSendCert sendCert)
        {
            _certSend = sendCert;

            return this;
        }
        /// <summary>
        /// Atribút nemá definovaný žiadny význam (hodnota môže byť 0..2147483647 ale efektivita nie je nikym definovaná)
        /// </summary>
        /// <param name="validity">Platnosť in days</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetCertValidity(int validity)
        {
            // Any int is accepted, including negative numbers, because no range is checked here.
            _certValidity = validity;

            return this;
        }
        /// <summary>
        /// Informácia o OID CP/CPS. Uvádza sa vždy plný reťazec tak ako sme od Vášho poverenca v DORTELOR obdrželi. Primárnym miestom pre publikáciu OID je https://eidentita.gov.sk/wp-content/uploads/2023/05/Profilova_spec_-_EP_v3.3_-_publS_RA.xlsx
        /// schválená úvodnou konfiguráciou s RA.
        /// </summary>
        /// <param name="policy">Policy Oid</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetCertPolicy(string policy)
        {
            _certPolicy = policy;

            return this;
        }
        /// <summary>
        /// Informácia o tom, že MPSVR SR chce vydavať SMA s extension MpsvSPOC
        /// </summary>
        /// <param name="addMpsvik">Pridať mpsvik, možno len pre certifikáty, ktoré si na to objedná ISZP</param>
        /// <returns>Samé seba pre reťazenie metód</returns>
        public PutRenReqCertPropsBuilder SetMpsvik(bool addMpsvik)
        {
            // Like publication, the flag is sent as "yes" or "no" only after this has been called.
            _mpsvIk = addMpsvik ? "yes": "no";

            return this;
        }
    }
}

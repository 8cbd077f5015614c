namespace RAConnection.CA.PutReq
{
    /// <summary>
    /// Chooses what the authority returns after a request is put.
    /// </summary>
    public enum PutReqCertPropsSendCert
    {
        yes,    // вернуть перечень ссылок на сертификат и его отпечаток
        no,     // не возвращать ничего
        zip     // вернуть zip текстовый файл из байт, перечень ссылок на сертификат и его отпечаток,
                // где первая строка - ссылка на сертификат, вторая строка
                // (разделена переводом строки) - ссылка на отпечаток
    }
}

/*
 * Maps the form XML that XmlSerializer reads. A root holds nyomtatvany elements. Each element has
 * an information block (form id, version, taxpayer, period) and a list of mezo fields, and every
 * type sits in the XmlNs namespace.
 */
using System.Xml.Serialization;

namespace DRANOVIA
{
    // Az ÁNYK nyomtatvány xml (nyomtatvanyok) osztályai, csak a NyomtatvanyImport által olvasott részek.

    [XmlRoot(Namespace = nyomtatvanyok.XmlNs, IsNullable = false)]
    [XmlType(Namespace = nyomtatvanyok.XmlNs)]
    public class nyomtatvanyok
    {
        public const string XmlNs = "http://www.apeh.hu/abev/nyomtatvanyok/2005/01";

        /// <summary>
        /// The repeated nyomtatvany elements sit directly under the root, with no wrapper element.
        /// </summary>
        [XmlElement("nyomtatvany")]
        public nyomtatvany[] nyomtatvany;
    }

    [XmlType(Namespace = nyomtatvanyok.XmlNs)]
    public class nyomtatvany
    {
        public nyomtatvanyinformacio nyomtatvanyinformacio;

        /// <summary>
        /// The fields sit inside a mezok wrapper element, and each one is a mezo child.
        /// </summary>
        [XmlArrayItem("mezo", IsNullable = false)]
        public mezo[] mezok;
    }

    [XmlType(Namespace = nyomtatvanyok.XmlNs)]
    public class nyomtatvanyinformacio
    {
        public string nyomtatvanyazonosito;
        public string nyomtatvanyverzio;
        public adozo adozo;
        public idoszak idoszak;
    }

    [XmlType(Namespace = nyomtatvanyok.XmlNs)]
    public class adozo
    {
        public string nev;
        public string adoszam;
        public string adoazonosito;
    }

    [XmlType(Namespace = nyomtatvanyok.XmlNs)]
    public class idoszak
    {
        public string tol;
        public string ig;
    }

    [XmlType(Namespace = nyomtatvanyok.XmlNs)]
    public class mezo
    {
        /// <summary>
        /// Each field's id comes from its eazon attribute, and its value comes from the element
        /// text.
        /// </summary>
        [XmlAttribute]
        public string eazon;

        [XmlText]
        public string Value;
    }
}

/*
 * Holds the outcome of an activation or upload as NAVM2MManager fills it step by step, and
 * converts it to and from XML with XmlSerializer. The two error flags are derived from the stored
 * fields on each read. Being get-only, they are not written to the XML and are recomputed after
 * Deserialize.
 */
using ClassExtensions;
using System;
using System.IO;
using System.Xml.Serialization;

namespace NAVM2MCmd
{
    public class NAVM2MStatusz
    {
        public string fullPath;
        public string fileID;
        public NAVM2MCommon.VirusScanResult? virusScanResult;
        public NAVM2MDocument.DocumentStatus? documentStatus;

        public string errorMessage;
        public string signatureKey2Part;
        public string ArrivalNumber;

        public DateTime RetensionTime;

        /// <summary>
        /// Végzetes hibával vagy anélkül?
        /// </summary>
        public bool VegzetesHiba
        {
            // Checked in order: a communication error is not fatal, nor is a WAITING scan, nor a
            // PASSED scan whose document is under validation, prevalidation or submission. Every
            // other combination returns true.
            get
            {
                if (KommunikaciosHiba)
                    return false;

                if (virusScanResult == NAVM2MCommon.VirusScanResult.WAITING)
                    return false;

                if (virusScanResult == NAVM2MCommon.VirusScanResult.PASSED)
                {
                    if ((documentStatus == NAVM2MDocument.DocumentStatus.UNDER_VALIDATION || documentStatus == NAVM2MDocument.DocumentStatus.UNDER_PREVALIDATION) || documentStatus == NAVM2MDocument.DocumentStatus.UNDER_SUBMIT)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Kommunikációs hibával, vagy anélkül?
        /// </summary>
        public bool KommunikaciosHiba
        {
            get
            {
                // True only when nothing at all was recorded: no file ID, no scan status, no
                // document status and no message.
                if (fileID.NullOrEmpty() && virusScanResult == null && documentStatus == null && errorMessage.NullOrEmpty())
                    return true;

                return false;
            }
        }

        public bool result;

        public static string Serialize(NAVM2MStatusz dto)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the xsi and xsd declarations
            // off the root element.
            ns.Add("", "");

            XmlSerializer xsSubmit = new XmlSerializer(typeof(NAVM2MStatusz));
            using (var sww = new StringWriter())
            {
                xsSubmit.Serialize(sww, dto, ns);
                return sww.ToString();
            }
        }

        public static NAVM2MStatusz Deserialize(string xml)
        {
            XmlSerializer xsSubmit = new XmlSerializer(typeof(NAVM2MStatusz));
            using (StringReader rdr = new StringReader(xml))
            {
                return (NAVM2MStatusz)xsSubmit.Deserialize(rdr);
            }
        }

        public override string ToString()
        {
            return NAVM2MStatusz.Serialize(this);
        }



    }
}

/*
 * Reads a mapping collection from a binary-serialized file and answers lookups against it.
 * LoadReferenceMappings fills the shared field, and the two lookup methods then search its brick
 * list by drive reference and its BUO list by BUO reference. Until a load succeeds, both lookups
 * return null.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CommonDtmShared.PanelBuilder;

namespace CommonServicesPanel.PanelBuilder
{
    public class BrickReferenceMappingUtility
    {
        private BrickReferenceMappingInfoCollection brickReferenceMapping;

        public BrickReferenceMappingUtility() { }

        public BrickReferenceMappingInfoCollection BrickReferenceMapping
        {
            get { return brickReferenceMapping; }
        }


        /// <summary>
        /// Returns true only when the file exists and deserializes to a
        /// BrickReferenceMappingInfoCollection. A missing file or a thrown exception returns false
        /// and leaves any earlier loaded collection in place. A stream holding another type sets
        /// the field to null.
        /// </summary>
        public bool LoadReferenceMappings(string binaryFilePath)
        {
            bool returnValue = false;
            try
            {
                if (File.Exists(binaryFilePath))
                {
                    using (Stream openFileStream = File.Open(binaryFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        BinaryFormatter deserializer = new BinaryFormatter();
                        // The binder decides which types the type names in the stream resolve to.
                        deserializer.Binder = new CommonDtmShared.BinarySerializerUtility.ModelTypesBinder();
                        brickReferenceMapping = deserializer.Deserialize(openFileStream) as BrickReferenceMappingInfoCollection;
                    }

                    if (brickReferenceMapping != null)
                    {
                        returnValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error in LoadReferenceDependencies. Error=" + ex.Message);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Scans the whole list without stopping, so when several entries share a drive reference
        /// the last one wins. The comparison is ordinal and case-sensitive.
        /// </summary>
        public BrickReferenceInfo GetMappedBrickReferene(string driveReference)
        {
            BrickReferenceInfo brickReferenceInfo = null;
            if (brickReferenceMapping != null && !string.IsNullOrEmpty(driveReference))
            {
                foreach (BrickReferenceMapping refNode in brickReferenceMapping.BrickReferenceMappings)
                {
                    if (refNode.BrickReferenceInfo.DriveReference.Equals(driveReference))
                    {
                        brickReferenceInfo = refNode.BrickReferenceInfo;
                    }
                }
            }
            return brickReferenceInfo;
        }

        /// <summary>
        /// Unlike the brick lookup, this returns the first matching entry.
        /// </summary>
        public BUOMappingInfo GetMappedBUOReferene(string buoReference)
        {
            if (brickReferenceMapping != null && !string.IsNullOrEmpty(buoReference))
            {
                foreach (BUOMappingInfo referenceInfo in brickReferenceMapping.BUOReferenceMappings)
                {
                    if (referenceInfo.BUOReference.Equals(buoReference))
                    {
                        return referenceInfo;
                    }
                }
            }

            return null;
        }

    }
}

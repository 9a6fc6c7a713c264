using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Files;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanratraFilesEncoders;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace TordeZo
{
    /// <summary>
    /// Base for encoders whose parameters each sit at a fixed offset in one byte image. Enum
    /// members named after each parameter's Parent.Id give its offset (first enum) and byte count
    /// (second enum); a name missing from either enum makes Enum.Parse throw.
    /// </summary>
    public abstract class ParamBasedVarFilesEncoder<TBytePosionEnum, TByteSizeEnum> : LanratraFileEncoder
    {
        private int startingIndexOfData = 3;
        private ushort fileSize;
        private const int sourceIndex = 0;

        public ushort FileSize
        {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }

        protected override int GetStartingIndexOfData()
        {
            return this.startingIndexOfData;
        }

        protected override byte[] GetEncodedData(IList<FileContentElement> fileContentElements, ushort fileSize, int startingIndex, string confName)
        {
            // Inizialmente l'array di byte ritornato ha soltanto la size corretta
            byte[] _bytes = new byte[fileSize];

            // Element 2 carries the whole image as text in its readonly attribute, so fewer than
            // three elements leaves the result all zeros at the requested size.
            if (fileContentElements != null && fileContentElements.Count >= 3)
            {
                // Recupero i byte contenuti nella variablefile inizialmente al parametro di readonly
                byte[] fileData = GetBytes(fileContentElements[2].GetAttribute().AsString());

                // se la size del file di base e la fileSize definita sono diverse
                if (fileSize != fileData.Length)
                {
                    // resetto 
                    fileData = new byte[fileSize];
                }
                
                _bytes = fileData;

                if (fileContentElements.Count >= 3)
                {
                    // Each parameter overwrites only its own byte range, so bytes no parameter
                    // covers keep the values of the stored image.
                    for (int elementIndex = startingIndex; elementIndex < fileContentElements.Count; elementIndex++)
                    {
                        IAttribute elementAttribute = fileContentElements[elementIndex].GetAttribute();
                        if (elementAttribute != null && elementAttribute.Parent != null)
                        {
                            string attributeName = elementAttribute.Parent.Id;
                            int dataAddress = (int)Enum.Parse(typeof(TBytePosionEnum), attributeName);
                            int dataSize = (int)Enum.Parse(typeof(TByteSizeEnum), attributeName);

                            // Devo dare la possibilità a classe derivata di fare override
                            byte[] elementBytes = GetBytesOfAttribute(elementAttribute, dataSize);

                            // Copies at most dataSize bytes; an offset plus size beyond fileSize
                            // throws IndexOutOfRangeException.
                            for (int i = dataAddress, j = 0; i < (dataAddress + dataSize) && j < dataSize; i++, j++)
                            {
                                _bytes[i] = elementBytes[j];
                            }
                        }
                    }
                }
            }

            return _bytes;
        }

        /// <summary>
        /// Decodes a device image: first stores the whole image into the readonly attribute of
        /// element 2, then reads every parameter from element 3 onward back out of it.
        /// </summary>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string confName, string currentUsecase)
        {
            if (fileData != null && fileData.Length != 0)
            {
                // GetActualData may trim headers; only a non-empty result is processed.
                byte[] actualData = GetActualData(fileData);
                if (actualData != null && actualData.Length != 0)
                {
                    if (fileToEncode != null)
                    {
                        IList<FileContentElement> fileElements = fileToEncode.GetContent();
                        if (fileElements != null)
                        {
                            if (fileElements.Count >= 3)
                            {
                                IAttribute readonlyAttribute = fileElements[2].GetAttribute();
                                if (readonlyAttribute != null)
                                {
                                    // The hook runs before the image is turned into text, but its
                                    // returned array is ignored, so only in-place changes to
                                    // actualData reach the readonly attribute.
                                    UpdateParamteresOfVariableFile(actualData, confName, currentUsecase);
                                    string dataAsString = GetString(actualData);

                                    readonlyAttribute.ChangeFrom(this, dataAsString, true);
                                }
                            }

                            if (fileElements.Count >= 3)
                            {
                                for (int elementIndex = 3; elementIndex < fileElements.Count; elementIndex++)
                                {
                                    IAttribute elementAttribute = fileElements[elementIndex].GetAttribute();
                                    if (elementAttribute != null && elementAttribute.Parent != null)
                                    {
                                        string attributeName = elementAttribute.Parent.Id;
                                        int dataAddress = (int)Enum.Parse(typeof(TBytePosionEnum), attributeName);
                                        int dataSize = (int)Enum.Parse(typeof(TByteSizeEnum), attributeName);

                                        byte[] valueBytes = elementAttribute.AsBytes();
                                        byte[] newElementBytes = null;

                                        if (valueBytes != null)
                                        {
                                            // Strings take the full field width from the enum;
                                            // numbers keep the width of their current value, so a
                                            // field wider than the value is read from its last
                                            // bytes.
                                            if (elementAttribute.DataType is StringType)
                                            {
                                                newElementBytes = new byte[dataSize];
                                            }
                                            else
                                            {
                                                newElementBytes = new byte[valueBytes.Length];
                                            }
                                            

                                            // Stops at the end of the image, so a field cut short
                                            // by a truncated image leaves trailing zeros.
                                            for (int i = dataAddress + Math.Max(0, dataSize - newElementBytes.Length), j = 0; i < actualData.Length && i < dataAddress + dataSize && j < newElementBytes.Length; i++, j++)
                                            {
                                                newElementBytes[j] = actualData[i];
                                            }

                                            // Numbers are stored most significant byte first; on a
                                            // little-endian host the bytes are reversed so
                                            // BitConverter reads them correctly. Example: stored
                                            // 0x01 0x02 as ushort becomes 0x0201 reversed, giving
                                            // 258. Values wider than the field are not
                                            // reversed.
                                            if (valueBytes.Length <= dataSize && !(elementAttribute.DataType is StringType) && BitConverter.IsLittleEndian)
                                            {
                                                // Rimetto i byte nello stesso ordine in cui stavano nella valueData
                                                Array.Reverse(newElementBytes);
                                            }

                                            UpdateBytesOfAttribute(elementAttribute, newElementBytes, confName, currentUsecase);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        protected virtual byte[] UpdateParamteresOfVariableFile(byte[] fileData, string confName, string currentUsecase)
        {
            return fileData;
        }

        /// <summary>
        /// Da usare nel caso in cui ogni parametro abbia un valore in una file (usando il byte address corretto)
        /// e setti all'interno del parametro il valore corretto so la size dell'elemento.
        /// E.g.: LogicFile
        /// </summary>
        public virtual byte[] GetBytesOfAttribute(IAttribute attribute, int byteSize)
        {
            byte[] valueBytes = attribute.AsBytes();

            // Equal length covers both numbers and strings that exactly fill the field; strings of
            // that length are reversed too.
            if (valueBytes.Length == byteSize)
            {
                // Per come vengono inserite le stringhe è corretta così.
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(valueBytes);
                }
                return valueBytes;
            }
            else
            {
                byte[] bytes = new byte[byteSize];

                /* Se il valore viene scritto su hardware alla leggibilità
                 * allora bisogna metterli al rovescio. I più significativi prima e
                 * i meno significativi poi per fare un giro doppio.
                 */
                if (BitConverter.IsLittleEndian)
                {
                    // When the value is longer than the field, only the low byteSize bytes are
                    // kept, reversed; when shorter, the value fills the last bytes of the field,
                    // reversed, and the leading bytes stay zero.
                    for (int i = (byteSize - 1), j = 0; i >= 0 && j < valueBytes.Length; i--, j++)
                    {
                        bytes[i] = valueBytes[j];
                    }
                }
                else
                {
                    for (int i = 0, j = 0; i < byteSize && j < valueBytes.Length; i++, j++)
                    {
                        bytes[i] = valueBytes[j];
                    }
                }
                return bytes;
            }
        }

        public void UpdateBytesOfAttribute(IAttribute attribute, byte[] valueBytes, string confName, string currentUsecase)
        {
            if (attribute != null)
            {
                object valueObject = null;

                IDataType dataType = attribute.DataType;
                // Loops so a register attribute with an unmatched type is unwrapped to its inner
                // Value, its dataType re-read and the type test repeated.
                while (true)
                {
                    if (dataType is UInt16Type || dataType is EnumType<ushort> || dataType is MixedType<ushort> || dataType is RegisterDataTypeTemplate<ushort>)
                    {
                        // valueBytes must already be in host order and at least 2 bytes (4 for
                        // 32-bit types), or BitConverter throws.
                        valueObject = BitConverter.ToUInt16(valueBytes, 0);
                        break;
                    }
                    else if (dataType is Int16Type || dataType is EnumType<short> || dataType is MixedType<short> || dataType is RegisterDataTypeTemplate<short>)
                    {
                        valueObject = BitConverter.ToInt16(valueBytes, 0);
                        break;
                    }
                    else if (dataType is UInt32Type || dataType is EnumType<uint> || dataType is MixedType<uint> || dataType is RegisterDataTypeTemplate<uint>)
                    {
                        valueObject = BitConverter.ToUInt32(valueBytes, 0);
                        break;
                    }
                    else if (dataType is Int32Type || dataType is EnumType<int> || dataType is MixedType<int> || dataType is RegisterDataTypeTemplate<int>)
                    {
                        valueObject = BitConverter.ToInt32(valueBytes, 0);
                        break;
                    }
                    else if (attribute is RegisterBaseAttribute)
                    {
                        attribute = ((RegisterBaseAttribute)attribute).Value;
                        dataType = attribute.DataType;
                    }
                    else
                    {
                        // Anything not a recognised integer type is read as UTF-8 text, including
                        // trailing zero padding of the field.
                        valueObject = Encoding.UTF8.GetString(valueBytes);
                        break;
                    }
                }

                UpdateAttribute(attribute, valueObject, confName, currentUsecase);
            }
        }

        /// <summary>
        /// Copies from sourceIndex to the end; an index at or past the end gives maxBytes &lt;= 0
        /// and returns null.
        /// </summary>
        public byte[] CopyBytesFrom(byte[] bytes, int sourceIndex)
        {
            int maxBytes = bytes.Length - sourceIndex;
            return CopyBytesFrom(bytes, sourceIndex, maxBytes);
        }

        public byte[] CopyBytesFrom(byte[] bytes, int sourceIndex, int maxBytes)
        {
            if (maxBytes > 0)
            {
                byte[] _bytes = new byte[maxBytes];

                // Stops at the source end, so a maxBytes larger than what is left returns
                // zero-padded bytes.
                for (int i = 0, j = sourceIndex; i < maxBytes && j < bytes.Length; i++, j++)
                {
                    _bytes[i] = bytes[j];
                }

                return _bytes;
            }

            return null;
        }

        /* Visto che è variabile byteArray deve essere di lunghezza uguale 
         * a quelle deò Readonly perchè per essere
         * in readonly l'array di Byte deve necessariamente essere della sua stessa grandezza
         */
        public byte[] GetByteArray(IFileContent fileToEncode)
        {
            // Reads element 0, not the readonly element 2 used elsewhere; any length other than
            // fileSize is replaced by a zeroed array.
            byte[] _array = fileToEncode.GetContent()[0].GetAttribute().AsBytes();
            if (this.fileSize != _array.Length)
            {
                _array = new byte[this.fileSize];
            }
            return _array;
        }

        // Visto che encodo in ASCII le stringe non devono comprendere caratteri accentati
        public string GetString(byte[] byteArray)
        {
            // Encoding.Default is the system ANSI code page, so text and bytes round-trip one byte
            // per character only within that code page; GetString and GetBytes must keep using the
            // same encoding.
            return Encoding.Default.GetString(byteArray);
        }

        public byte[] GetBytes(string data)
        {
            return Encoding.Default.GetBytes(data);
        }
    }
}

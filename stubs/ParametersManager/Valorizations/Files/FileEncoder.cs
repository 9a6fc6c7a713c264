// Stand-in for the missing framework's parameter model: FileEncoder, base of the encoders that turn a model file into bytes and back.
using System;
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Valorizations.Files
{
    /// <summary>
    /// Encoder of a model file. The default encoding writes the bytes of each attribute of the
    /// content one after the other; WriteInFile reads them back in the same order.
    /// </summary>
    public class FileEncoder
    {
        /// <summary>Kernel of the brick whose model uses this encoder.</summary>
        protected IKernel kernel;

        public FileEncoder()
        {
        }

        public IKernel Kernel
        {
            get { return this.kernel; }
            set { this.kernel = value; }
        }

        /// <summary>Brick (element) id of the parameters manager that owns the model.</summary>
        public string OwnerId { get; set; }

        public virtual byte[] EncodeContent(IFileContent fileToEncode)
        {
            List<byte> bytes = new List<byte>();
            foreach (FileContentElement element in fileToEncode.GetContent())
            {
                IAttribute attribute = element.GetAttribute();
                if (attribute != null)
                {
                    bytes.AddRange(attribute.AsBytes() ?? new byte[0]);
                }
            }
            return bytes.ToArray();
        }

        public virtual byte[] EncodeContent(IFileContent fileToEncode, string confName)
        {
            return this.EncodeContent(fileToEncode);
        }

        public virtual byte[] EncodeContent(IFileContent fileToEncode, string confName, params object[] arguments)
        {
            return this.EncodeContent(fileToEncode, confName);
        }

        /// <summary>True when the data has the size the content needs.</summary>
        public virtual bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            if (fileToWriteOn == null || fileData == null)
            {
                return false;
            }
            byte[] current = this.EncodeContent(fileToWriteOn);
            return current == null || current.Length == fileData.Length;
        }

        public virtual void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            int index = 0;
            foreach (FileContentElement element in fileToEncode.GetContent())
            {
                IAttribute attribute = element.GetAttribute();
                if (attribute == null)
                {
                    continue;
                }
                int size = (attribute.AsBytes() ?? new byte[0]).Length;
                if (index + size > fileData.Length)
                {
                    break;
                }
                byte[] part = new byte[size];
                Array.Copy(fileData, index, part, 0, size);
                index += size;
                if (attribute.AsObject() is string || attribute.AsObject() is byte[])
                {
                    attribute.ChangeFrom(this, part, true);
                }
                else
                {
                    long number = 0;
                    foreach (byte b in part)
                    {
                        number = (number << 8) | b;
                    }
                    if (size == 2 && IsSigned(attribute))
                    {
                        number = (short)number;
                    }
                    else if (size == 4 && IsSigned(attribute))
                    {
                        number = (int)number;
                    }
                    attribute.ChangeFrom(this, number.ToString(CultureInfo.InvariantCulture), true);
                }
            }
        }

        public virtual void WriteInFile(IFileContent fileToEncode, byte[] fileData, string configName)
        {
            this.WriteInFile(fileToEncode, fileData);
        }

        public virtual void WriteInFile(IFileContent fileToEncode, byte[] fileData, string configName, string currentUsecase)
        {
            this.WriteInFile(fileToEncode, fileData, configName);
        }

        /// <summary>Tells how the data would change the model: no change, or a change of values.</summary>
        public virtual TypeOfDatasetChange ValidateFileContent(IFileContent fileToEncode, byte[] fileData, string configName)
        {
            byte[] current = this.EncodeContent(fileToEncode, configName);
            bool same = current != null && fileData != null && current.Length == fileData.Length;
            if (same)
            {
                for (int i = 0; i < current.Length; i++)
                {
                    if (current[i] != fileData[i])
                    {
                        same = false;
                        break;
                    }
                }
            }
            return same ? TypeOfDatasetChange.NoChange : TypeOfDatasetChange.UserDataModification;
        }

        private static bool IsSigned(IAttribute attribute)
        {
            return attribute.DataType != null && attribute.DataType.Id != null && attribute.DataType.Id.StartsWith("Int", StringComparison.Ordinal);
        }
    }
}

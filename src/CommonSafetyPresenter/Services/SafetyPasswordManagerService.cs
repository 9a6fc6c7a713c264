using System.Text;
using ArchitectureLayer.Services;
using CommonDtmShared.SafetyModule;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;

namespace CommonSafetyPresenter.Services
{
    /// <summary>
    /// "SafetyPasswordManagerService" of the safety board: keeps the safety password the project
    /// knows (DtmSafetyPasswordAttr) and its copies in the models. With the argument
    /// "UploadFromDrive" the password is the one uploaded from the drive (the SFMPWDA..C words of
    /// the drive's DeviceParameters model); with a string argument that string; else the project's.
    /// Answers { true } when a password was stored, { false } otherwise.
    /// </summary>
    public abstract class SafetyPasswordManagerService : SynchronousService
    {
        public const string UploadFromDrive = "UploadFromDrive";

        protected IAttribute DtmSafetyPasswordAttr;
        protected IAttribute DriveSafetyPasswordAttr;
        private readonly IDeviceBrick owner;

        protected SafetyPasswordManagerService(IDeviceBrick serviceOwner)
            : base("SafetyPasswordManagerService", serviceOwner)
        {
            owner = serviceOwner;
        }

        protected static IDeviceBrick GetRootDevice(IDeviceBrick device)
        {
            System.Collections.Generic.HashSet<IDeviceBrick> seen = new System.Collections.Generic.HashSet<IDeviceBrick>();
            while (device != null && device.ParentDevice != null && seen.Add(device) && !ReferenceEquals(device.ParentDevice, device))
            {
                device = device.ParentDevice;
            }
            return device;
        }

        /// <summary>The password's characters in ASCII, cut or padded with zeros to six bytes.</summary>
        protected static byte[] GetPasswordAsBytes(string password)
        {
            byte[] bytes = new byte[6];
            byte[] text = Encoding.ASCII.GetBytes(password ?? string.Empty);
            System.Array.Copy(text, bytes, System.Math.Min(text.Length, bytes.Length));
            return bytes;
        }

        /// <summary>The bytes as 16-bit words, low byte first (the SFMPWD words); null for null.</summary>
        protected static ushort[] parsePasswordData(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            ushort[] words = new ushort[(data.Length + 1) / 2];
            for (int i = 0; i < data.Length; i++)
            {
                words[i / 2] |= (ushort)(data[i] << (8 * (i % 2)));
            }
            return words;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            string argument = arguments != null && arguments.Length > 0 ? arguments[0] as string : null;
            string password;
            if (argument == UploadFromDrive)
            {
                IDeviceBrick drive = owner != null ? owner.ParentDevice : null;
                if (drive == null || drive.ParametersManager == null)
                {
                    return new object[] { false };
                }
                byte[] bytes = new SafetyModuleUtilityClass().GetPasswordByteFromCompatData(drive.ParametersManager.GetModel("DeviceParameters"));
                password = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
            }
            else
            {
                password = argument ?? (DtmSafetyPasswordAttr != null ? DtmSafetyPasswordAttr.AsString() : null);
            }
            if (password == null)
            {
                return new object[] { false };
            }
            if (DtmSafetyPasswordAttr != null)
            {
                DtmSafetyPasswordAttr.ChangeFromString(this, password, true);
            }
            UpdatePasswordinModel(password);
            return new object[] { true };
        }

        /// <summary>Stores the password in the device's models (the drive's copy by default).</summary>
        protected virtual void UpdatePasswordinModel(string dtmPassword)
        {
            if (DriveSafetyPasswordAttr != null)
            {
                DriveSafetyPasswordAttr.ChangeFromString(this, dtmPassword, true);
            }
        }
    }
}

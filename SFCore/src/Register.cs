/*
 * Models one device register: its address, description, and a 4-byte value whose meaning depends
 * on a type code, with display formats and a word/byte order. The value sits in one overlaid block
 * of memory, so the same bytes can be read back as bytes, 16-bit halves, 32-bit integers or a
 * float without conversion. Changing ValueEndian reorders those bytes in place, while changing
 * ValueType only changes how they are read. Setters raise PropertyChanged for the property and for
 * its derived string, so a bound view can refresh AddressString and ValueString.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SFCore
{
    public class Register : INotifyPropertyChanged
    {
        ushort _address;
        Format _address_format;
        string _description;
        /// <summary>
        /// Shared storage for every numeric view of the value; the Value getter hands out this same
        /// instance, so writes through it change this register directly.
        /// </summary>
        RegisterValue _value;
        Type _value_type;
        Format _value_format;
        /// <summary>
        /// Records the order the stored bytes are in now; the ValueEndian setter compares it with
        /// the requested order to decide which swaps to apply.
        /// </summary>
        Endian _value_endian;

        public enum Type { None = 0, UInt16, Int16, UInt32, Int32, Float32, UInt32Enron, Int32Enron, Float32Enron };
        public enum Format { Decimal = 0, Hexadecimal };
        /// <summary>
        /// Each name has two parts: the word part picks the 16-bit half order and the byte part
        /// picks the order within each half. The ValueEndian setter swaps halves when the word
        /// parts differ and swaps bytes when the byte parts differ.
        /// </summary>
        public enum Endian { HighWordHighByte = 0, HighWordLowByte, LowWordHighByte, LowWordLowByte };

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies all four value bytes through uint32 into a new RegisterValue, so the copy and the
        /// source never share value storage.
        /// </summary>
        public Register(Register register)
        {
            this._address = register.Address;
            this._address_format = register.AddressFormat;
            this._description = register.Description;
            this._value_type = register.ValueType;
            this._value_format = register.ValueFormat;
            this._value_endian = register.ValueEndian;
            this._value = new RegisterValue();
            this._value.uint32 = register.Value.uint32;
        }

        /// <summary>
        /// Address format and endian are not set here, so they keep their enum defaults, Decimal
        /// and HighWordHighByte; the value starts as all zero bytes.
        /// </summary>
        public Register(Register.Type type, ushort address, string description)
        {
            this._value_type = type;
            this._address = address;
            this._description = description;
            this._value = new RegisterValue();
        }

        /// <summary>
        /// The 16-bit value goes into the low-offset half; the bytes at offsets 2 and 3 stay zero.
        /// </summary>
        public Register(Register.Type type, ushort address, string description, ushort value)
        {
            this._value_type = type;
            this._address = address;
            this._description = description;
            this._value = new RegisterValue();
            this._value.uint16_0 = value;
        }

        public Register(Register.Type type, ushort address, string description, Int16 value)
        {
            this._value_type = type;
            this._address = address;
            this._description = description;
            this._value = new RegisterValue();
            this._value.int16_0 = value;
        }

        public Register(Register.Type type, ushort address, string description, UInt32 value)
        {
            this._value_type = type;
            this._address = address;
            this._description = description;
            this._value = new RegisterValue();
            this._value.uint32 = value;
        }

        public Register(Register.Type type, ushort address, string description, Int32 value)
        {
            this._value_type = type;
            this._address = address;
            this._description = description;
            this._value = new RegisterValue();
            this._value.int32 = value;
        }

        public Register(Register.Type type, ushort address, string description, Single value)
        {
            this._value_type = type;
            this._address = address;
            this._description = description;
            this._value = new RegisterValue();
            this._value.float32 = value;
        }

        /// <summary>
        /// The explicit offsets overlay every field on the same four bytes. How multi-byte fields
        /// map to uint8_0..uint8_3 follows the host byte order: on a little-endian host, uint32
        /// 0x11223344 is stored as 44 33 22 11, uint16_0 reads 0x3344, and uint16_1 reads 0x1122.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        public class RegisterValue
        {
            [FieldOffset(0)]
            public Byte uint8_0;
            [FieldOffset(1)]
            public Byte uint8_1;
            [FieldOffset(2)]
            public Byte uint8_2;
            [FieldOffset(3)]
            public Byte uint8_3;

            [FieldOffset(0)]
            public UInt16 uint16_0;
            [FieldOffset(2)]
            public UInt16 uint16_1;

            [FieldOffset(0)]
            public Int16 int16_0;
            [FieldOffset(2)]
            public Int16 int16_1;

            [FieldOffset(0)]
            public UInt32 uint32;

            [FieldOffset(0)]
            public Int32 int32;

            [FieldOffset(0)]
            public Single float32;

            /// <summary>
            /// Swaps the two bytes inside each 16-bit half but leaves the halves in place, so 44 33
            /// 22 11 becomes 33 44 11 22. For a 16-bit type it also swaps the unused upper bytes.
            /// </summary>
            public void byteSwap()
            {
                Byte t = uint8_0;
                uint8_0 = uint8_1;
                uint8_1 = t;
                t = uint8_2;
                uint8_2 = uint8_3;
                uint8_3 = t;
            }

            /// <summary>
            /// Swaps the two 16-bit halves and keeps the byte order inside each one, so 44 33 22 11
            /// becomes 22 11 44 33.
            /// </summary>
            public void wordSwap()
            {
                UInt16 t = uint16_0;
                uint16_0 = uint16_1;
                uint16_1 = t;
            }
        }

        public ushort Address
        {
            get { return _address; }
            set { _address = value; NotifyPropertyChanged("Address"); NotifyPropertyChanged("AddressString"); }
        }

        public Format AddressFormat
        {
            get { return _address_format; }
            // Raises Address as well as AddressString, so listeners bound to either name refresh
            // even though the numeric address has not changed.
            set { _address_format = value; NotifyPropertyChanged("Address"); NotifyPropertyChanged("AddressString"); }
        }

        public string AddressString
        {
            get
            {
                switch (_address_format)
                {
                    case Format.Hexadecimal:
                        // X4 pads to four digits, so address 10 shows as 0x000A.
                        return "0x" + _address.ToString("X4");
                    case Format.Decimal:
                    default:
                        return _address.ToString();
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; NotifyPropertyChanged("Description"); }
        }

        /// <summary>
        /// Type.None counts as neither 16-bit nor 32-bit; the ValueEndian setter uses Is32Bit to
        /// decide whether a word swap applies.
        /// </summary>
        public bool Is16Bit
        {
            get
            {
                switch (_value_type)
                {
                    case Type.UInt16:
                    case Type.Int16:
                        return true;
                    case Type.None:
                    case Type.UInt32:
                    case Type.Int32:
                    case Type.Float32:
                    case Type.UInt32Enron:
                    case Type.Int32Enron:
                    case Type.Float32Enron:
                    default:
                        return false;
                }
            }
        }

        public bool Is32Bit
        {
            get
            {
                switch (_value_type)
                {
                    case Type.UInt32:
                    case Type.Int32:
                    case Type.Float32:
                    case Type.UInt32Enron:
                    case Type.Int32Enron:
                    case Type.Float32Enron:
                        return true;
                    case Type.None:
                    case Type.UInt16:
                    case Type.Int16:
                    default:
                        return false;

                }
            }
        }

        public byte[] GetBytes()
        {
            // Returns a new array in memory order, so changing it does not change the register.
            return new byte[] { _value.uint8_0, _value.uint8_1, _value.uint8_2, _value.uint8_3 };
        }

        public ushort[] GetWords()
        {
            // Element 0 is the half at offset 0 and element 1 is the half at offset 2.
            return new ushort[] { _value.uint16_0, _value.uint16_1 };
        }

        public RegisterValue Value
        {
            get { return _value; }
            // Replacing the instance raises no notification, unlike the other setters.
            set { _value = value; }
        }

        public Type ValueType
        {
            get { return _value_type; }
            // Only the interpretation changes; the stored bytes are not converted, so switching
            // from Float32 to Int32 shows the float's raw bit pattern as an integer.
            set { _value_type = value; NotifyPropertyChanged("Value"); NotifyPropertyChanged("ValueString"); }
        }

        public Format ValueFormat
        {
            get { return _value_format; }
            set { _value_format = value; NotifyPropertyChanged("Value"); NotifyPropertyChanged("ValueString"); }
        }

        public Endian ValueEndian
        {
            get { return _value_endian; }
            // Reorders the stored bytes from the current order to the requested one before
            // recording it. Word swaps run only for 32-bit types, because a 16-bit value has one
            // meaningful half. Example on a little-endian host: UInt32 0x11223344 going from
            // HighWordHighByte to LowWordLowByte gets byteSwap, giving 33 44 11 22, then wordSwap,
            // giving 11 22 33 44, so uint32 now reads 0x44332211.
            set
            {
                switch (value)
                {
                    case Endian.HighWordHighByte:
                        switch (_value_endian)
                        {
                            case Endian.HighWordHighByte:
                                break;
                            case Endian.HighWordLowByte:
                                _value.byteSwap();
                                break;
                            case Endian.LowWordHighByte:
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                            case Endian.LowWordLowByte:
                                _value.byteSwap();
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                        }
                        break;
                    case Endian.HighWordLowByte:
                        switch (_value_endian)
                        {
                            case Endian.HighWordHighByte:
                                _value.byteSwap();
                                break;
                            case Endian.HighWordLowByte:
                                break;
                            case Endian.LowWordHighByte:
                                _value.byteSwap();
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                            case Endian.LowWordLowByte:
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                        }
                        break;
                    case Endian.LowWordHighByte:
                        switch (_value_endian)
                        {
                            case Endian.HighWordHighByte:
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                            case Endian.HighWordLowByte:
                                _value.byteSwap();
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                            case Endian.LowWordHighByte:
                                break;
                            case Endian.LowWordLowByte:
                                _value.byteSwap();
                                break;
                        }
                        break;
                    case Endian.LowWordLowByte:
                        switch (_value_endian)
                        {
                            case Endian.LowWordLowByte:
                                break;
                            case Endian.HighWordHighByte:
                                _value.byteSwap();
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                            case Endian.HighWordLowByte:
                                if (Is32Bit)
                                    _value.wordSwap();
                                break;
                            case Endian.LowWordHighByte:
                                _value.byteSwap();
                                break;
                        }
                        break;
                }
                // The field is updated only after the swaps, because each inner switch reads the
                // old order to choose which swaps to apply.
                _value_endian = value;
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("ValueString");
            }
        }

        public string ValueString
        {
            get
            {
                // Each Enron type is formatted the same way as its plain counterpart; nothing here
                // treats their bytes differently.
                switch (ValueType)
                {
                    case Type.UInt16:
                        switch (ValueFormat)
                        {
                            case Format.Hexadecimal:
                                return "0x" + _value.uint16_0.ToString("X4");
                            case Format.Decimal:
                            default:
                                return _value.uint16_0.ToString();
                        }
                    case Type.Int16:
                        switch (ValueFormat)
                        {
                            case Format.Hexadecimal:
                                // Hex formatting of a negative Int16 gives its two's-complement
                                // pattern, so -1 shows as 0xFFFF.
                                return "0x" + _value.int16_0.ToString("X4");
                            case Format.Decimal:
                            default:
                                return _value.int16_0.ToString();
                        }
                    case Type.UInt32:
                    case Type.UInt32Enron:
                        switch (ValueFormat)
                        {
                            case Format.Hexadecimal:
                                return "0x" + _value.uint32.ToString("X8");
                            case Format.Decimal:
                            default:
                                return _value.uint32.ToString();
                        }
                    case Type.Int32:
                    case Type.Int32Enron:
                        switch (ValueFormat)
                        {
                            case Format.Hexadecimal:
                                // As with Int16, a negative value shows its 32-bit
                                // two's-complement pattern, so -1 becomes 0xFFFFFFFF.
                                return "0x" + _value.int32.ToString("X8");
                            case Format.Decimal:
                            default:
                                return _value.int32.ToString();
                        }
                    case Type.Float32:
                    case Type.Float32Enron:
                        switch (ValueFormat)
                        {
                            case Format.Hexadecimal:
                                // Builds the hex text from the highest byte offset down. On a
                                // little-endian host this is the float's bit pattern, so 1.0f
                                // (bytes 00 00 80 3F) shows as 0x3F800000.
                                return "0x" + _value.uint8_3.ToString("X2") + _value.uint8_2.ToString("X2") + _value.uint8_1.ToString("X2") + _value.uint8_0.ToString("X2");
                            case Format.Decimal:
                            default:
                                // 1.0f / 0.0f is positive infinity. Returning fixed text here and
                                // for NaN keeps these cases independent of the current culture's
                                // symbols, while finite values below still format with the current
                                // culture.
                                if (_value.float32 == 1.0f / 0.0f) return "Infinity";
                                if (_value.float32 == -1.0f / 0.0f) return "-Infinity";
                                if (Single.IsNaN(_value.float32)) return "NaN";
                                return _value.float32.ToString();
                        }
                    case Type.None:
                    default:
                        // Type.None, or any value outside the enum, gives an empty string rather
                        // than a number.
                        return string.Empty;
                }
            }
        }

        private void NotifyPropertyChanged(string property)
        {
            // PropertyChanged is null when nothing has subscribed, so raising the event is skipped
            // in that case.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }
    }
}

// Stand-in for a DI5000 digital indicator on the line (the instrument is not rebuilt): a register
// map keyed by reference number that answers the Modbus RTU frames CommandBuilder builds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorroRio.Communication;

namespace NorroRio.Stubs
{
    public class DI5000Instrument : ICommunication
    {
        /// <summary>First reference of the model code, two ASCII characters a word.</summary>
        public const int ModelReferenceNo = 0xC18F;

        readonly Dictionary<int, short> _words = new Dictionary<int, short>();

        public byte SlaveAddress { get; private set; }
        public bool IsOpen { get; private set; }

        public DI5000Instrument(string modelCode, byte slaveAddress)
        {
            SlaveAddress = slaveAddress;
            var text = Encoding.ASCII.GetBytes(modelCode);
            for (int i = 0; i < text.Length; i += 2)
                SetWord(ModelReferenceNo + i / 2, (short)((text[i] << 8) | (i + 1 < text.Length ? text[i + 1] : 0)));
        }

        public void SetWord(int referenceNo, short value)
        {
            _words[referenceNo] = value;
        }

        /// <summary>The stored word, 0 where nothing was stored.</summary>
        public short GetWord(int referenceNo)
        {
            short value;
            return _words.TryGetValue(referenceNo, out value) ? value : (short)0;
        }

        public void Open() { IsOpen = true; }
        public void Close() { IsOpen = false; }

        /// <summary>The reply frame; empty for another slave address or a bad CRC.</summary>
        public byte[] CommProcess(byte[] command, int receiveLength)
        {
            if (command == null || command.Length < 8 || command[0] != SlaveAddress) return new byte[0];
            var crc = CommandBuilder.Crc(command, command.Length - 2);
            if (command[command.Length - 2] != (byte)(crc & 0xFF) || command[command.Length - 1] != (byte)(crc >> 8)) return new byte[0];

            byte function = command[1];
            int address = (command[2] << 8) | command[3], count = (command[4] << 8) | command[5];
            var reply = new List<byte> { SlaveAddress, function };
            switch (function)
            {
                case 0x01:
                case 0x02:
                    int bitBase = function == 0x01 ? 1 : 10001;
                    var bits = new byte[(count + 7) / 8];
                    for (int i = 0; i < count; i++)
                        if (GetWord(bitBase + address + i) != 0) bits[i / 8] |= (byte)(1 << (i % 8));
                    reply.Add((byte)bits.Length);
                    reply.AddRange(bits);
                    break;
                case 0x03:
                case 0x04:
                    int wordBase = function == 0x03 ? 40001 : 30001;
                    reply.Add((byte)(count * 2));
                    for (int i = 0; i < count; i++)
                    {
                        var word = GetWord(wordBase + address + i);
                        reply.Add((byte)(word >> 8));
                        reply.Add((byte)word);
                    }
                    break;
                case 0x10:
                    // The byte count in command[6] and the register quantity are used here without
                    // checks, whereas a Modbus server per the protocol answers exception code 3
                    // when the quantity is out of range or the byte count is not twice the
                    // quantity.
                    for (int i = 0; i < count; i++)
                        SetWord(40001 + address + i, (short)((command[7 + 2 * i] << 8) | command[8 + 2 * i]));
                    reply.AddRange(command.Skip(2).Take(4));
                    break;
                default:
                    reply[1] = (byte)(function | 0x80);
                    reply.Add(0x01);
                    break;
            }
            return CommandBuilder.AppendCrc(reply.ToArray());
        }
    }
}

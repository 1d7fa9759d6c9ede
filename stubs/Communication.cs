// Stand-in for the outside NorroRio.Communication library: the members this code base calls,
// building Modbus RTU request frames. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.Communication
{
    /// <summary>The function a command asks of the device; the reference number picks the Modbus table.</summary>
    public enum DeviceFunction
    {
        Coils,
        HoldingRegisters,
        Input,
        InputHoldingRegisters,
        ReadAnalogHoldingRegister,
        ReadInputStatus,
        ReadWriteAnalogHoldingRegister,
        ReceiveData,
        WriteAnalogHoldingRegisters,
    }

    public interface ICommunication
    {
        bool IsOpen { get; }
        void Open();
        void Close();
        /// <summary>Sends one request frame and returns the reply frame.</summary>
        byte[] CommProcess(byte[] command, int receiveLength);
    }

    /// <summary>A reference number (0xxxx coils, 1xxxx inputs, 3xxxx input registers, 4xxxx holding registers) and its data.</summary>
    public class CommandCode
    {
        public int ReferenceNo { get; private set; }
        public byte[] Data { get; private set; }

        public CommandCode(int referenceNo, byte[] data)
        {
            ReferenceNo = referenceNo;
            Data = data ?? new byte[0];
        }
    }

    public static class CommandBuilder
    {
        /// <summary>
        /// One Modbus RTU frame per run of consecutive reference numbers: a read of the run, or for
        /// WriteAnalogHoldingRegisters a write of the codes' data.
        /// </summary>
        public static IEnumerable<byte[]> CreateCommand(byte slaveAddress, DeviceFunction function, IEnumerable<CommandCode> commandCodes)
        {
            var codes = commandCodes.ToList();
            for (int start = 0, end; start < codes.Count; start = end)
            {
                for (end = start + 1; end < codes.Count && codes[end].ReferenceNo == codes[end - 1].ReferenceNo + 1; end++) { }
                var run = codes.GetRange(start, end - start);
                int table = run[0].ReferenceNo / 10000, address = run[0].ReferenceNo % 10000 - 1;
                var frame = new List<byte> { slaveAddress };
                if (function == DeviceFunction.WriteAnalogHoldingRegisters)
                {
                    if (table != 4) throw new NotSupportedException("Only holding registers are written.");
                    var data = run.SelectMany(r => r.Data).ToArray();
                    frame.Add(0x10);
                    frame.AddRange(Word(address).Concat(Word(run.Count)));
                    frame.Add((byte)data.Length);
                    frame.AddRange(data);
                }
                else
                {
                    frame.Add(ReadFunctionCode(table));
                    frame.AddRange(Word(address).Concat(Word(run.Count)));
                }
                yield return AppendCrc(frame.ToArray());
            }
        }

        /// <summary>Modbus read function code of a reference table.</summary>
        public static byte ReadFunctionCode(int table)
        {
            switch (table)
            {
                case 0: return 0x01;
                case 1: return 0x02;
                case 3: return 0x04;
                case 4: return 0x03;
                default: throw new ArgumentOutOfRangeException(nameof(table));
            }
        }

        /// <summary>CRC-16/Modbus of the bytes, low byte first.</summary>
        public static ushort Crc(byte[] bytes, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        public static byte[] AppendCrc(byte[] frame)
        {
            var crc = Crc(frame, frame.Length);
            return frame.Concat(new[] { (byte)(crc & 0xFF), (byte)(crc >> 8) }).ToArray();
        }

        static byte[] Word(int value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }
    }
}

using System;
using System.Text;
using Xunit;
using Crc64 = MachineIdentity.Hashing.Crc64;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// MachineIdentity.Hashing.Crc64: the CRC that turns the machine's identifying text into its id.
    /// </summary>
    public class Crc64Tests
    {
        [Fact]
        public void ComputeGivesTheStandardCheckValue()
        {
            // ECMA-182 polynomial, MSB first, register and result inverted: the check value of
            // "123456789" for this CRC is 0x62EC59E3F1A4F00A.
            Assert.Equal(0x62EC59E3F1A4F00AUL, Crc64.Compute(0, Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(0UL, Crc64.Compute(0, new byte[0]));
            Assert.NotEqual(Crc64.Compute(0, new byte[] { 0 }), Crc64.Compute(0, new byte[] { 0, 0 }));
        }

        [Fact]
        public void HashAlgorithmGivesTheSameValueBigEndian()
        {
            byte[] data = Encoding.Unicode.GetBytes("machine-text");
            byte[] hash = new Crc64().ComputeHash(data);
            Assert.Equal(8, hash.Length);
            byte[] expected = BitConverter.GetBytes(Crc64.Compute(0, data));
            if (BitConverter.IsLittleEndian) Array.Reverse(expected);
            Assert.Equal(expected, hash);
        }

        [Fact]
        public void BlocksGiveTheValueOfTheWholeData()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            Crc64 crc = new Crc64();
            crc.TransformBlock(data, 0, 4, null, 0);
            crc.TransformFinalBlock(data, 4, data.Length - 4);
            Assert.Equal(new Crc64().ComputeHash(data), crc.Hash);
        }
    }
}

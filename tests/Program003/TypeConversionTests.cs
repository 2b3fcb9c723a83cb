using System;
using System.Xml.Serialization;
using ValueConversion;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// ValueConversion.TypeConversion with EnumSupport.EnumLookup: turning stored text into typed
    /// values.
    /// </summary>
    public class TypeConversionTests
    {
        public enum Mode
        {
            [XmlEnum("quick")]
            Quick = 1,
            Deep = 2,
        }

        [Fact]
        public void BooleansAreTrueOnlyForOneOrTrue()
        {
            Assert.True(TypeConversion.ConvertTo<bool>("1"));
            Assert.True(TypeConversion.ConvertTo<bool>("TRUE"));
            Assert.False(TypeConversion.ConvertTo<bool>("yes"));
        }

        [Fact]
        public void EnumsMatchTheirXmlNameThenTheirNameThenTheirNumber()
        {
            Assert.Equal(Mode.Quick, TypeConversion.ConvertTo<Mode>("quick"));
            Assert.Equal(Mode.Deep, TypeConversion.ConvertTo<Mode>("Deep"));
            Assert.Equal(Mode.Deep, TypeConversion.ConvertTo<Mode>("2"));
            // A member with an XmlEnum name no longer matches on its own name.
            Assert.Equal("Quick", EnumSupport.EnumLookup.FindValue("Quick", typeof(Mode)));
            Assert.Null(EnumSupport.EnumLookup.FindValue("Quick", typeof(Mode), false));
            Assert.False(TypeConversion.TryConvert("Slow", out Mode mode));
            Assert.Equal(default(Mode), mode);
        }

        [Fact]
        public void OtherTypesConvertWithTheInvariantCulture()
        {
            Assert.Equal(1.5, TypeConversion.ConvertTo<double>("1.5"));
            Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), TypeConversion.ConvertTo<Guid>("0f8fad5b-d9cb-469f-a165-70867728950e"));
            Assert.Equal(new DateTime(42), TypeConversion.ConvertTo<DateTime>(42L));
            Assert.False(TypeConversion.TryConvert<int>(null, out _));
            Assert.False(TypeConversion.TryConvert("x", out int _));
        }
    }
}

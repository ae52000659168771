/*
 * Holds an IPv4 address as four integers kept within 0 to 255, with value equality, hashing and
 * dotted-text formatting. Every write goes through SetPartValue, so both constructors and Parse
 * reject an out-of-range part with ArgumentOutOfRangeException. Parse splits text on dots and
 * builds the object through the four-part constructor, wrapping failures in
 * IpAddressParsingException. TryParse and the implicit string conversion sit on top of Parse and
 * turn failure into false or null. Equals, the == and != operators and GetHashCode all compare the
 * four parts in order.
 */
using System;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Ip地址类。
    /// </summary>
    public class IPAddress
    {
	    /// <summary>
        /// 每个IP部分的数量
        /// </summary>
        public const int PartCount = 4;

        /// <summary>
        /// 每个IP部分的最小值
        /// </summary>
        public const int MinPartValue = 0;

        /// <summary>
        /// 每个IP部分的最大值
        /// </summary>
        public const int MaxPartValue = 255;

        /// <summary>
        /// IP地址数组
        /// </summary>
        private int[] _parts;

        /// <summary>
        /// IP地址第一部分
        /// </summary>
        public int Part1 => _parts[0];

        /// <summary>
        /// IP地址第二部分
        /// </summary>
        public int Part2 => _parts[1];

        /// <summary>
        /// IP地址第三部分
        /// </summary>
        public int Part3 => _parts[2];

        /// <summary>
        /// IP地址第四部分
        /// </summary>
        public int Part4 => _parts[3];

        /// <summary>
	    /// 构造
        /// </summary>
        public IPAddress()
        {
	        // Allocates the four slots and zeroes them through the range check, so a default
	        // instance reads 0.0.0.0.
	        _parts = new int[PartCount];
	        for (var i = 0; i < _parts.Length; i++)
	        {
		        SetPartValue(i, 0);
	        }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="part1">IP地址第一部分</param>
        /// <param name="part2">IP地址第二部分</param>
        /// <param name="part3">IP地址第三部分</param>
        /// <param name="part4">IP地址第四部分</param>
        public IPAddress(int part1,int part2,int part3,int part4):this()
        {
            // Chaining to the parameterless constructor creates the array first. Each part is then
            // range-checked in order, so 1,2,300,4 fails on the third call with
            // ArgumentOutOfRangeException.
            SetPartValue(0,part1);
            SetPartValue(1,part2);
            SetPartValue(2,part3);
            SetPartValue(3,part4);
        }

        /// <summary>
        /// 设置设置IP地址指定部分的值
        /// </summary>
        /// <param name="partNumber">要设置的IP地址部分标号</param>
        /// <param name="partValue">要设置的IP地址部分的值</param>
        private void SetPartValue(int partNumber, int partValue)
        {
            // Accepts slot indexes 0 to 3 and values from 0 to MaxPartValue only; the array is
            // changed only after both checks pass.
            if (partNumber < 0 || partNumber > 3)
                throw new ArgumentOutOfRangeException(nameof(partNumber));

            if (partValue < 0 || partValue > MaxPartValue)
                throw new ArgumentOutOfRangeException(nameof(partValue));

            _parts[partNumber] = partValue;
        }

        /// <summary>
        /// 获取系哈希码值
        /// </summary>
        /// <returns>返回哈希码值</returns>
        public override int GetHashCode()
        {
            var code = 23;
            for (var i = 0; i < _parts.Length; i++)
            {
                code = (code*31) + _parts[i];
            }

            return code;
        }

        /// <summary>
        /// 转换为字符串类型
        /// </summary>
        /// <returns>返回转换的字符串</returns>
        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}",_parts[0],_parts[1],_parts[2],_parts[3]);
        }

        /// <summary>
        /// 判断是否与指定对象相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {

            // The type pattern fails for null or any other type, so those compare unequal;
            // otherwise the parts are compared slot by slot.
            if (!(obj is IPAddress oth))
            {
                return false;
            }

            for (var i = 0; i < _parts.Length; i++)
            {
                if (_parts[i] != oth._parts[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 解析Ip地址字符串，返回ip地址
        /// </summary>
        /// <param name="ipString">ip地址字符串</param>
        /// <returns>返回ip地址</returns>
        /// <exception cref="ArgumentNullException">当 ipString 为 null 时抛异常</exception>
        /// <exception cref="IpAddressParsingException">当解析Ip地址字符串异常时抛ip解析异常</exception>
        public static IPAddress Parse(string ipString)
        {
	        // Null, empty or whitespace input throws ArgumentNullException here, outside the try,
	        // so it is not wrapped.
	        if (string.IsNullOrWhiteSpace(ipString)) throw new ArgumentNullException(nameof(ipString));

	        try
            {
                var parts=ipString.Split('.');
                var partNumbers=new int[4];
	            // Only exactly four dot-separated pieces are parsed: "1.2.3" gets the
	            // incomplete-address message and "1.2.3.4.5" the four-part message.
	            switch (parts.Length)
	            {
		            case 4:
		                for (int i = 0; i < parts.Length; i++)
                        {
                            var part = parts[i];
                            // A blank piece counts as 0, so "1.2..4" parses as 1.2.0.4.
                            if (string.IsNullOrWhiteSpace(part))
                            {
                                partNumbers[i] = 0;
                                continue;
                            }
                            else
                            {
                                int partNumber = 0;
                                // int.TryParse accepts a sign, so "-1" gets through here and is
                                // rejected by the range check in the constructor instead.
                                if (int.TryParse(part, out partNumber))
                                {
	                                partNumbers[i] = partNumber;
                                }
                                else
                                {
	                                throw new IpAddressParsingException("无效的IP地址字符串。", null);
                                }
                            }
                        }
                        return new IPAddress(partNumbers[0], partNumbers[1], partNumbers[2], partNumbers[3]);
		            default:
			            if (parts.Length > 4)
				            throw new IpAddressParsingException("IP地址应包含四部分，请检查IP地址的输入是否正确。", null);

			            throw new IpAddressParsingException("无效的IP地址，请检查IP地址是否完整", null);
		            }
            }
            catch (Exception ex)
            {
	            if (ex is IpAddressParsingException) throw ex;

                throw new IpAddressParsingException("无效的IP地址，请检查IP地址是否正确。", ex);
            }
        }

        /// <summary>
        /// 尝试解析Ip地址字符串，返回ip地址
        /// </summary>
        /// <param name="ipString">ip地址字符串</param>
        /// <param name="ipAddress">ip地址</param>
        /// <returns>返回ip地址</returns>
        public static bool TryParse(string ipString, out IPAddress ipAddress)
        {
	        // Any exception from Parse, including ArgumentNullException for blank input, becomes
	        // false with ipAddress left null.
	        ipAddress = null;
            try
            {
                ipAddress = Parse(ipString); 
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 运算符重载 == 
        /// </summary>
        /// <param name="obj1">左操作数</param>
        /// <param name="obj2">右操作数</param>
        /// <returns>返回结果</returns>
        public static bool operator ==(IPAddress obj1, IPAddress obj2)
        {
	        // Casting to object makes these reference null checks instead of calls back into this
	        // operator. Two nulls are equal and exactly one null is unequal, so only two non-null
	        // operands reach Equals.
	        if ((object)obj1 == null)
	        {
		        if ((object)obj2 == null) return true;
	        }
             
            if((object)obj1 != null)
            {
	            if ((object)obj2 == null) return false;
            }

            if ((object)obj1 == null)
	        {
		        if ((object)obj2 != null) return false;
	        }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 运算符重载 !=
        /// </summary>
        /// <param name="obj1">左操作数</param>
        /// <param name="obj2">右操作数</param>
        /// <returns>返回结果</returns>
        public static bool operator !=(IPAddress obj1, IPAddress obj2)
        {
	        // Defined as the negation of == so both operators share the same null handling.
	        return (obj1 == obj2) == false;
        }

        /// <summary>
        /// IpAddress转换为字符，隐式转换
        /// </summary>
        /// <param name="value">IpAddress对象</param>
        /// <returns>返回转换后的字符串</returns>
        public static implicit operator string(IPAddress value)
        {
	        // This == resolves to the overloaded operator, which handles null without calling
	        // Equals.
	        if (value == null) return null;

            return value.ToString();
        }

        /// <summary>
        /// 字符转换为IpAddress，隐式转换
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>返回转换后的IpAddress对象</returns>
        public static implicit operator IPAddress(string value)
        {
	        // Invalid or blank text converts to null rather than throwing.
	        if (TryParse(value, out var result))
            {
	            return result;
            }
            else
            {
	            return null;
            }
        }
    }
}

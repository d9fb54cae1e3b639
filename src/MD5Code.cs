/*
 * Reversibly turns a string into printable text in the manner of Base64: UTF-8 bytes are cut into
 * 6-bit groups, each stored offset by 60, and Decode packs four such values back into three bytes.
 */
using System;
using System.Collections;
using System.Text;

public class MD5Code 
{
	public static string Encode(string source)  
	{  
		byte[] bytes = Encoding.UTF8.GetBytes(source);  
		// Four outputs per three input bytes, plus one for a partial group; a single byte gives
		// two.
		byte[] array = new byte[bytes.Length % 3 == 0 ? bytes.Length * 4 / 3 : bytes.Length * 4 / 3 + 1];  
		byte[] tmp_array = new byte[1];  
		BitArray bits = new BitArray(bytes);  
		BitArray bits_array = new BitArray(6);  
		BitArray bits1 = new BitArray(bits.Length);  
		for (int i = 0; i < bits.Length / 8; i++)  
		{  
			for (int j = 7; j >= 0; j--)  
			{  
				// BitArray keeps each byte lowest bit first, so every byte is flipped to read
				// highest bit first.
				bits1[i * 8 + j] = bits[i * 8 + 7 - j];  
			}  
		}  
		for (int i = 0; i < bits.Length / 6; i++)  
		{  
			for (int j = 0; j < 6; j++)  
			{  
				// The group's first bit goes to index 5, the top bit of the byte CopyTo writes.
				bits_array[5 - j] = bits1[i * 6 + j];  
			}  
			bits_array.CopyTo(tmp_array, 0);  
			array[i] = tmp_array[0];  
		}  
		// Leftover low bits of the last byte fill the final value; one input byte of 255 gives 63,
		// then 48.
		if (bytes.Length % 3 == 1)  
			array[array.Length - 1] = (byte)(((byte)(bytes[bytes.Length - 1] << 6)) >> 2);  
		else if (bytes.Length % 3 == 2)  
			array[array.Length - 1] = (byte)(((byte)(bytes[bytes.Length - 1] << 4)) >> 2);  
		for (int i = 0; i < array.Length; i++)  
		{  
			// Values 0 to 63 become 60 to 123, each a single UTF-8 byte.
			array[i] = (byte)(array[i] + 60);  
		}  
		return Encoding.UTF8.GetString(array);  
	}  
  
	public static string Decode(string source)  
	{  
		byte[] array = Encoding.UTF8.GetBytes(source);  
		byte[] tmp_array = new byte[array.Length * 3 / 4];  
		for (int i = 0; i < array.Length; i++)  
		{  
			array[i] = (byte)(array[i] - 60);  
		}  
		for (int i = 0; i < array.Length / 4; i++)  
		{  
			tmp_array[i * 3] = (byte)(((byte)(array[i * 4] << 2)) + ((byte)(array[i * 4 + 1] >> 4)));  
			tmp_array[i * 3 + 1] = (byte)(((byte)(array[i * 4 + 1] << 4)) + ((byte)(array[i * 4 + 2] >> 2))); 
			tmp_array[i * 3 + 2] = (byte)(((byte)(array[i * 4 + 2] << 6)) + array[i * 4 + 3]);  
		}  
		// A partial tail group is rebuilt from the last two or three values.
		if (tmp_array.Length % 3 == 2)  
		{  
			tmp_array[tmp_array.Length - 2] = (byte)(((byte)(array[array.Length - 3] << 2)) + ((byte)(array[array.Length - 2] >> 4)));  
			tmp_array[tmp_array.Length - 1] = (byte)(((byte)(array[array.Length - 2] << 4)) + ((byte)(array[array.Length - 1] >> 2)));  
		}  
		else if (tmp_array.Length % 3 == 1)  
			tmp_array[tmp_array.Length - 1] = (byte)(((byte)(array[array.Length - 2] << 2)) + ((byte)(array[array.Length - 1] >> 4)));  
		return Encoding.UTF8.GetString(tmp_array);  
	}  
}

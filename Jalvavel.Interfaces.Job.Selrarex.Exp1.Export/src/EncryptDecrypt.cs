/*
 * Provides two SymmetricAlgorithm implementations: a byte-wise XOR transform that serves as its
 * own encryptor and decryptor, and a decrypt-only AES in CBC mode. ManagedAes builds its S-box,
 * inverse S-box, round constants and GF(2^8) multiplication tables once, at type initialisation.
 * CreateDecryptor hands a key and IV to AesDecryptor. AesDecryptor expands the key into round keys
 * and runs ciphertext through TransformBlock, then TransformFinalBlock, carrying the CBC chain
 * block between calls. With padding on, it holds back the last block of each call so that the
 * final call can strip the PKCS7-style pad.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorCipher : SymmetricAlgorithm, ICryptoTransform {
   public XorCipher( ) {
      // Legal sizes are set before BlockSize and KeySize because those property setters reject any
      // size that is not in the legal list.
      LegalBlockSizesValue = new KeySizes[] { new KeySizes( 128, 128, 0 ) };
      BlockSize = 128;
      LegalKeySizesValue = new KeySizes[] { new KeySizes( 128, 128, 0 ) };
      KeySize = 128;
   }
   readonly RandomNumberGenerator random = RandomNumberGenerator.Create( );
   public override ICryptoTransform CreateEncryptor( byte[] key, byte[] iv ) {
      key.CopyTo( Key, 0 );
      iv.CopyTo( IV, 0 );

      // The algorithm object is also its transform, so encryptor and decryptor are the same
      // instance; XOR undoes itself, so one routine serves both directions.
      return this;
   }

   public override ICryptoTransform CreateDecryptor( byte[] key, byte[] iv ) {

      key.CopyTo( Key, 0 );
      iv.CopyTo( IV, 0 );

      return this;
   }

   public override void GenerateIV( ) {
      byte[] i = new byte[ 16 ];

      random.GetBytes( i );

      IV = i;
   }

   public override void GenerateKey( ) {
      byte[] k = new byte[ 16 ];

      random.GetBytes( k );

      Key = k;
   }

   /// <summary>
   /// Each byte is XORed with a key byte whose index comes from the IV byte at the same position.
   /// For example, if IV[0] is 37 and the key is 16 bytes long, byte 0 is XORed with Key[37 % 16],
   /// which is Key[5]. No state is kept between calls, so any input length works and
   /// CanReuseTransform can report true.
   /// </summary>
   public int TransformBlock( byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset ) {
      int klen = Key.Length;
      int vlen = IV.Length;

      for ( int i = 0; i < inputCount; i++ ) {
         int v = IV[ i % vlen ];

         outputBuffer[ i + outputOffset ] = (byte)( inputBuffer[ i + inputOffset ] ^ Key[ v % klen ] );
      }
      return inputCount;
   }

   public byte[] TransformFinalBlock( byte[] inputBuffer, int inputOffset, int inputCount ) {
      byte[] acum = new byte[ inputCount ];
      TransformBlock( inputBuffer, inputOffset, inputCount, acum, 0 );
      return acum;
   }

   public bool CanReuseTransform {
      get {
         return true;
      }
   }
   public bool CanTransformMultipleBlocks {
      get {
         return true;
      }
   }
   public int InputBlockSize {
      get {
         return 16;
      }
   }
   public int OutputBlockSize {
      get {
         return 16;
      }
   }
}

/// <summary>
/// AES - Rijndael
/// </summary>
internal sealed class ManagedAes : SymmetricAlgorithm
{
   /// <summary>
   /// Static initialisers run in textual order, so s_SBox must stay above s_inverseSBox, which is
   /// built from it.
   /// </summary>
   static readonly byte[] s_SBox = GenerateSBox( );
   static readonly byte[] s_inverseSBox = GenerateInverseSBox( s_SBox );
   static readonly byte[] s_Rcon = GenerateRcon( );
   /// <summary>
   /// These tables hold products by 9, 11, 13 and 14, the coefficients of the inverse MixColumns
   /// matrix, so each field multiplication becomes a single lookup.
   /// </summary>
   static readonly byte[] s_xtime9 = GeneratexTimes( 9 );
   static readonly byte[] s_xtimeb = GeneratexTimes( 11 );
   static readonly byte[] s_xtimed = GeneratexTimes( 13 );
   static readonly byte[] s_xtimee = GeneratexTimes( 14 );

   public ManagedAes( ) {
      //signalar os modos suportados
      LegalKeySizesValue = new KeySizes[] { new KeySizes( 128, 256, 64 ) };
      ModeValue = CipherMode.CBC;
      FeedbackSizeValue = 128;
      PaddingValue = PaddingMode.PKCS7;
      // The backing fields are written directly, so the property setters' validation is not
      // applied here.
      KeySizeValue = 256;
      LegalBlockSizesValue = new KeySizes[] { new KeySizes( 128, 128, 0 ) };
      BlockSizeValue = 128;
   }

   public override ICryptoTransform CreateDecryptor( byte[] rgbKey, byte[] rgbIV )
   {
      //se faltar chave
      if( rgbKey == null )
         throw new ArgumentNullException( "key" );

      //se faltar IV
      if( rgbIV == null )
         throw new ArgumentNullException( "iv" );

      //se modo não for CBC
      if( this.ModeValue != CipherMode.CBC )
         throw new CryptographicException( "Only CBC mode is supported." );

      // Key and IV lengths are checked by AesDecryptor itself; the current PaddingValue decides
      // whether a pad is stripped at the end.
      return new AesDecryptor( rgbKey, rgbIV, this.PaddingValue );
   }

   public override ICryptoTransform CreateEncryptor( byte[] rgbKey, byte[] rgbIV )
   {
      throw new NotSupportedException( "ManagedAes decrypts only." );
   }

   public override void GenerateIV( )
   {
      //gerar uma IV aleatória de 16 bytes
      this.IVValue = RandomBytes( 16 );
   }

   public override void GenerateKey( )
   {
      //gerar uma chave aleatória
      this.KeyValue = RandomBytes( this.KeySizeValue / 8 );
   }

   private static byte[] RandomBytes( int count )
   {
      //gerar uma série de bytes aleatórios
      var data = new byte[ count ];

      using( var rng = RandomNumberGenerator.Create( ) )
         rng.GetBytes( data );

      return data;
   }

  /// <summary>
  /// Gera S'-Box
  /// Inverter S-Box 
  /// </summary>
  /// <param name="sb">S-Box</param>
  /// <returns>S'-Box</returns>
   private static byte[] GenerateInverseSBox( byte[] sb ) //sb  -> Substitution Box
   {
      //calcular S'-Box
      var sbi = new byte[ 256 ];

      // The S-box is a permutation of 0..255, so recording each output's position inverts it; if
      // sb[0] is 99, then sbi[99] becomes 0.
      for( int sboxInd = 0; sboxInd < 256; sboxInd++ )
         sbi[ (byte)sb[ sboxInd ] ] = (byte)sboxInd;

      //retornar S'-Box
      return sbi;
   }

   /// <summary>
   /// Gera S-box do Rijndael
   /// </summary>
   /// <returns>S-Box</returns>
   private static byte[] GenerateSBox( )
   {
      byte x = 0;
      int c = 0;

      var sb = new byte[ 256 ];

      for( var bInd = 0; bInd < 256; bInd++ ) {
         // Each entry is the field inverse followed by the affine step: x is XORed with its
         // rotations by 1 to 4 bits, then with 99. The int shifts leave extra high bits that the
         // final byte cast discards, leaving the rotations. For input 0, the inverse is 0, so
         // sb[0] = 99.
         x = (byte)GetMultiplicativeInverse( (byte)bInd );
         c = x;
         c ^= x << 1 | x >> 7;
         c ^= x << 2 | x >> 6;
         c ^= x << 3 | x >> 5;
         c ^= x << 4 | x >> 4;
         sb[ (byte)bInd ] = (byte)(c ^ 99);
      }
      return sb;
   }

   private static byte GetMultiplicativeInverse( byte inputByte )
   {
      // Zero has no inverse and maps to zero by convention; every nonzero byte has an inverse, so
      // the search always returns from inside the loop for those.
      if( inputByte == 0 )
         return 0;
      for( var outputByte = 1; outputByte < 256; ++outputByte ) {
         if( Multiply( inputByte, (byte)outputByte ) == (byte)1 )
            return (byte)outputByte;
      }
      return 0;
   }

   private static byte[] GenerateRcon( )
   {
      var num = (byte)1;
      var numArray = new byte[ 10 ];
      // Each step doubles in GF(2^8): 1, 2, 4 and so on up to 128, then 27 and 54. Ten entries
      // cover the highest index that ExpandKey uses for any allowed key length.
      for( var index = 0; index < numArray.Length; ++index ) {
         numArray[ index ] = num;
         num = Multiply( num, (byte)2 );
      }
      return numArray;
   }

   private static byte[] GeneratexTimes( byte x )
   {
      var numArray = new byte[ 256 ];
      for( var index = 0; index < 256; ++index ) {
         numArray[ index ] = Multiply( (byte)index, x );
      }
      return numArray;
   }

   /// <summary>
   /// Shift-and-add multiplication in GF(2^8): each set bit of y adds the current xx, and xx is
   /// doubled every step. When doubling pushes a bit out of the byte, XORing with 27 reduces it by
   /// the AES field polynomial. For example, Multiply(128, 2) gives 27.
   /// </summary>
   private static byte Multiply( byte x, byte y )
   {
      var result = 0;

      int xx = x;
      int yy = y;

      while( yy != 0 ) {
         if( ( yy & 1 ) != 0 )
            result ^= xx;

         var lastBitIsSet = ( xx & 128 ) != 0;
         xx = xx << 1 & byte.MaxValue;

         if( lastBitIsSet )
                  xx ^= 27;

         yy >>= 1;
      }
      return (byte)result;
   }

   private sealed class AesDecryptor : ICryptoTransform, IDisposable
   {
      private readonly byte[] _expandedKey;
      private readonly int _nr;
      private readonly PaddingMode _paddingMode;
      /// <summary>
      /// _state is decrypted in place, and _chain holds the previous ciphertext block, starting as
      /// the IV. _temp keeps the block held back for padding. _scratch keeps a copy of the current
      /// ciphertext so the chain stays correct even when output overwrites input.
      /// _chainXorNextBlock is true while _temp holds a block not yet decrypted.
      /// </summary>
      private readonly byte[] _state = new byte[ 16 ];
      private readonly byte[] _chain = new byte[ 16 ];
      private readonly byte[] _temp = new byte[ 16 ];
      private readonly byte[] _scratch = new byte[ 16 ];
      private bool _chainXorNextBlock;

      public AesDecryptor( byte[] rgbKey, byte[] rgbIV, PaddingMode paddingMode )
      {
         switch( rgbKey.Length ) {
            case 16:
            case 24:
            case 32:
               break;
            default:
               throw new CryptographicException( "Invalid key size." );
         }

         if( rgbIV.Length != 16 )
            throw new CryptographicException( "Invalid initialization vector size." );

         _paddingMode = paddingMode;

         // The round count follows from the key length: 16, 24 and 32 bytes give 10, 12 and 14
         // rounds.
         this._nr = rgbKey.Length / 4 + 6;

         Buffer.BlockCopy( rgbIV, 0, this._chain, 0, 16 );

         this._expandedKey = ExpandKey( rgbKey, this._nr );
      }

      /// <summary>
      /// _chain and _temp carry data from one call to the next, so one instance decrypts only one
      /// message.
      /// </summary>
      public bool CanReuseTransform => false;

      public bool CanTransformMultipleBlocks => true;

      public int InputBlockSize => 16;

      public int OutputBlockSize => 16;

      public void Dispose( )
      {
         Array.Clear( this._expandedKey, 0, this._expandedKey.Length );
         Array.Clear( this._chain, 0, this._chain.Length );
      }

      /// <summary>
      /// Decrypt
      /// </summary>
      public int TransformBlock( byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset )
      {
         if( inputCount % 16 != 0 )
            throw new CryptographicException("Input length is not a whole number of blocks.");
         if( inputCount == 0 )
            return 0;

         // None and Zeros leave no pad to strip, so those blocks are decrypted at once and nothing
         // is held back.
         if( !UsesPadding )
            return DecryptBlocks( inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset );

         int result = 0;

         // The block held from the last call must be decrypted first, because CBC decryption
         // depends on ciphertext blocks passing through _chain in order. For example, a first call
         // with 48 bytes returns 32 bytes and keeps the third block. A second call with 32 bytes
         // returns the kept block plus one new block, and keeps the last one.
         if( _chainXorNextBlock )
            result += DecryptBlocks( this._temp, 0, 16, outputBuffer, outputOffset );

         result += DecryptBlocks( inputBuffer, inputOffset, inputCount - 16, outputBuffer, outputOffset + result );

         Buffer.BlockCopy( inputBuffer, inputOffset + inputCount - 16, this._temp, 0, 16 );
         this._chainXorNextBlock = true;

         return result;
      }

      public byte[] TransformFinalBlock( byte[] inputBuffer, int inputOffset, int inputCount )
      {
         // The output length adds 16 for a pending held-back block. Input that is not a whole
         // number of blocks is rejected by DecryptBlocks.
         int num1 = !this.UsesPadding || !this._chainXorNextBlock ? 0 : 16;
         int num2 = num1 + inputCount;
         if( num2 == 0 )
            return new byte[ 0 ];
         byte[] numArray = new byte[ num2 ];
         int outputOffset = 0;
         if( num1 != 0 ) {
            outputOffset += this.DecryptBlocks( this._temp, 0, 16, numArray, 0 );
            this._chainXorNextBlock = false;
         }
         if( inputCount != 0 ) {
            DecryptBlocks( inputBuffer, inputOffset, inputCount, numArray, outputOffset );
         }
         if( !this.UsesPadding )
            return numArray;
         // The last plaintext byte gives the pad length, which must be between 1 and 16 and no
         // larger than the data; for example, a final byte of 4 removes 4 bytes.
         int index = (int)numArray[ numArray.Length - 1 ];
         if( index <= 0 || index > 16 || index > numArray.Length )
            throw new CryptographicException( "Invalid padding." );
         byte[] bArray = new byte[ numArray.Length - index ];
         Buffer.BlockCopy( numArray, 0, bArray, 0, bArray.Length );
         return bArray;
      }

      private bool UsesPadding => this._paddingMode != PaddingMode.None && this._paddingMode != PaddingMode.Zeros;

      private int DecryptBlocks( byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset )
      {
         if( inputCount % 16 != 0 )
            throw new CryptographicException( "Input length is not a whole number of blocks." );

         int result = 0;

         for( int blockInd = 0; blockInd < inputCount; blockInd += 16 ) {
            // This is CBC decryption: each block is plaintext = decrypt(ciphertext) XOR previous
            // ciphertext. The ciphertext is copied to _scratch before anything is written, so it
            // can become the next chain value.
            Buffer.BlockCopy( inputBuffer, inputOffset + blockInd, this._scratch, 0, 16 );
            Buffer.BlockCopy( this._scratch, 0, this._state, 0, 16 );
            DecryptBlock( this._state );
            for( int i = 0; i < 16; ++i )
               outputBuffer[ outputOffset + result + i ] = (byte)( this._state[ i ] ^ this._chain[ i ] );
            Buffer.BlockCopy( this._scratch, 0, this._chain, 0, 16 );

            result += 16;
         }

         return result;
      }

      /// <summary>
      /// Expand key
      /// </summary>
      /// <param name="key">Key</param>
      /// <param name="nr">Number of rounds</param>
      private static byte[] ExpandKey( byte[] key, int nr )
      {
         // num1 is the key length in 4-byte words, and num2 is the total word count; a 16-byte key
         // gives 4 and 44, which makes 176 bytes of round keys.
         int num1 = key.Length / 4;
         int num2 = 4 * ( nr + 1 );
         byte[] destinationArray = new byte[ num2 * 4 ];
         Buffer.BlockCopy( key, 0, destinationArray, 0, key.Length );
         byte[] numArray = new byte[ 4 ];
         int index = num1;
         while( index < num2 ) {
            Buffer.BlockCopy( destinationArray, ( index - 1 ) * 4, numArray, 0, 4 );
            // At every key-length boundary, the previous word is rotated left by one byte and
            // passed through the S-box in the same four lookups, then its first byte is XORed with
            // the round constant. 256-bit keys (eight words) also apply the S-box at the midpoint
            // of each group.
            if( index % num1 == 0 ) {
               byte num3 = numArray[ 0 ];
               numArray[ 0 ] = ManagedAes.s_SBox[ numArray[ 1 ] ];
               numArray[ 1 ] = ManagedAes.s_SBox[ numArray[ 2 ] ];
               numArray[ 2 ] = ManagedAes.s_SBox[ numArray[ 3 ] ];
               numArray[ 3 ] = ManagedAes.s_SBox[ num3 ];
               numArray[ 0 ] ^= ManagedAes.s_Rcon[ index / num1 - 1 ];
            } else if( num1 > 6 && index % num1 == 4 ) {
               for( int facIndex = 0; facIndex < 4; ++facIndex )
                  numArray[ facIndex ] = ManagedAes.s_SBox[ numArray[ facIndex ] ];
            }
            for( int byteIndex = 0; byteIndex < 4; ++byteIndex )
               destinationArray[ index * 4 + byteIndex ] = (byte)( destinationArray[ ( index - num1 ) * 4 + byteIndex ] ^ numArray[ byteIndex ] );
            ++index;
         }

         return destinationArray;
      }

      private void DecryptBlock( byte[] inputBuffer )
      {
         // Round keys are applied in reverse, starting from the last. The final round leaves out
         // InvMixColumns, matching the forward cipher's final round, which has no MixColumns.
         this.AddRoundKey( inputBuffer, this._nr );
         for( int index = this._nr - 1; index >= 1; --index ) {
            this.InvShiftRows( inputBuffer );
            this.InvSubBytes( inputBuffer );
            this.AddRoundKey( inputBuffer, index );
            this.InvMixColumns( inputBuffer );
         }
         this.InvShiftRows( inputBuffer );
         this.InvSubBytes( inputBuffer );
         this.AddRoundKey( inputBuffer, 0 );
      }

      private void AddRoundKey( byte[] state, int roundKeyIndex )
      {
         // Round r uses expanded-key bytes 16r to 16r+15.
         roundKeyIndex *= 16;
         for (int facIndex = 0; facIndex < 16; facIndex++) {
            state[facIndex] ^= this._expandedKey[ roundKeyIndex + facIndex ];
         }
      }

      private void InvSubBytes( byte[] state )
      {
         for (int facIndex = 0; facIndex < 16; facIndex++) {
            state[facIndex] = ManagedAes.s_inverseSBox[state[facIndex]];
         }
      }

      private void InvShiftRows( byte[] state )
      {
         // The state is column-major, so byte row + 4*column. Row 1 rotates right by one column,
         // row 2 by two (two swaps), and row 3 by three, which equals left by one.
         byte num = state[ 13 ];
         state[ 13 ] = state[ 9 ];
         state[ 9 ] = state[ 5 ];
         state[ 5 ] = state[ 1 ];
         state[ 1 ] = num;
         num = state[ 2 ];
         state[ 2 ] = state[ 10 ];
         state[ 10 ] = num;
         num = state[ 6 ];
         state[ 6 ] = state[ 14 ];
         state[ 14 ] = num;
         num = state[ 3 ];
         state[ 3 ] = state[ 7 ];
         state[ 7 ] = state[ 11 ];
         state[ 11 ] = state[ 15 ];
         state[ 15 ] = num;
      }

      private void InvMixColumns( byte[] state )
      {
         // Each column's four bytes are multiplied by the inverse MixColumns matrix; its rows are
         // 14, 11, 13, 9 rotated one place per output byte, read from the precomputed tables.
         for (int mixInd = 0; mixInd < 4; ++mixInd) {
            int num1 = mixInd * 4;
            int x1 = state[ num1 ];
            int y = state[ num1 + 1 ];
            int y1 = state[ num1 + 2 ];
            int x2 = state[ num1 + 3 ];
            state[ num1 ] = (byte)( s_xtimee[ x1 ] ^ ManagedAes.s_xtimeb[ y ] ^ ManagedAes.s_xtimed[ y1 ] ^ ManagedAes.s_xtime9[ x2 ] );
            state[ num1 + 1 ] = (byte)( ManagedAes.s_xtime9[ x1 ] ^ ManagedAes.s_xtimee[ y ] ^ ManagedAes.s_xtimeb[ y1 ] ^ ManagedAes.s_xtimed[ x2 ] );
            state[ num1 + 2 ] = (byte)( ManagedAes.s_xtimed[ x1 ] ^ ManagedAes.s_xtime9[ y ] ^ ManagedAes.s_xtimee[ y1 ] ^ ManagedAes.s_xtimeb[ x2 ] );
            state[ num1 + 3 ] = (byte)( ManagedAes.s_xtimeb[ x1 ] ^ ManagedAes.s_xtimed[ y ] ^ ManagedAes.s_xtime9[ y1 ] ^ ManagedAes.s_xtimee[ x2 ] );
         }
      }
   }
}

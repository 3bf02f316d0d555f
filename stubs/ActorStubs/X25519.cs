/*
 * Stand-in for the X25519 key agreement package, which the package registry here does not serve.
 * It hands the work on to BouncyCastle's X25519.
 */
using Org.BouncyCastle.Security;

namespace X25519
{
    public class X25519KeyPair
    {
        public X25519KeyPair(byte[] privateKey, byte[] publicKey)
        {
            PrivateKey = privateKey;
            PublicKey = publicKey;
        }

        public byte[] PrivateKey { get; }

        public byte[] PublicKey { get; }
    }

    public static class X25519KeyAgreement
    {
        private static readonly SecureRandom random = new SecureRandom();

        public static X25519KeyPair GenerateKeyPair()
        {
            var private_key = new byte[Org.BouncyCastle.Math.EC.Rfc7748.X25519.ScalarSize];
            Org.BouncyCastle.Math.EC.Rfc7748.X25519.GeneratePrivateKey(random, private_key);
            var public_key = new byte[Org.BouncyCastle.Math.EC.Rfc7748.X25519.PointSize];
            Org.BouncyCastle.Math.EC.Rfc7748.X25519.GeneratePublicKey(private_key, 0, public_key, 0);
            return new X25519KeyPair(private_key, public_key);
        }
    }
}

/*
 * Replacement for RSAEnc.dll: RSAData does raw RSA public-key encryption for real, its
 * arithmetic handed to OpenSSL's libcrypto. Mono loads it as libRSAEnc.so for
 * DllImport("RSAEnc.dll").
 */
#include <openssl/bn.h>

#define BAD_KEY 1u
#define DATA_NOT_BELOW_KEY 2u
#define FAILED 3u

/* The first key_bits/8 bytes of key are the modulus n, big-endian; the exponent is 65537.
 * data (data_len bytes, big-endian) is overwritten with data^65537 mod n, padded to data_len. */
unsigned int RSAData(const unsigned char *key, unsigned int key_bits, unsigned char *data,
                     unsigned int data_len)
{
    unsigned int result = FAILED;
    BN_CTX *ctx = BN_CTX_new();
    BIGNUM *n = BN_bin2bn(key, (int)(key_bits / 8), NULL);
    BIGNUM *m = BN_bin2bn(data, (int)data_len, NULL);
    BIGNUM *e = BN_new(), *c = BN_new();
    if (ctx && n && m && e && c && BN_set_word(e, 65537)) {
        if (BN_is_zero(n))
            result = BAD_KEY;
        else if (BN_cmp(m, n) >= 0)
            result = DATA_NOT_BELOW_KEY;
        else if (BN_mod_exp(c, m, e, n, ctx) && BN_bn2binpad(c, data, (int)data_len) >= 0)
            result = 0;
    }
    BN_free(c);
    BN_free(e);
    BN_free(m);
    BN_free(n);
    BN_CTX_free(ctx);
    return result;
}

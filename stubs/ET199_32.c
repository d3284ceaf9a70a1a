/*
 * Stand-in for ET199_32.dll, the library of the ET199 USB token. These machines have no such
 * token, so this plain stand-in plays one: only the five functions that Form1 calls, with its
 * signatures. It is read at each call from the environment:
 *   ET199_TOKENS  how many tokens are plugged in (default 1)
 *   ET199_PIN     the token's PIN (unset: no PIN matches)
 *   ET199_ATR     the token's ATR as hex (unset: a default one)
 * Mono loads it as libET199_32.so for DllImport("ET199_32.dll").
 */
#include <stdlib.h>
#include <string.h>
#include <stdio.h>

#define CONTEXT_SIZE 56
#define MORE_DATA 0xF0000004u
#define NO_TOKEN 0xF0000001u
#define NOT_OPEN 0xF0000002u
#define WRONG_PIN 0xF0000003u
#define BAD_CODE 0xF0000005u
#define IN_USE 0xF0000006u
#define ATR_CODE 20u
#define DEFAULT_ATR "3B021450"

/* A context holds the token's number. */
typedef struct { unsigned int index; } token_context;

/* The tokens that are open, one bit each: a token stays held until it is closed. */
static unsigned int held;

static unsigned int token_bit(const unsigned char *context)
{
    return 1u << ((const token_context *)context)->index;
}

static unsigned int token_count(void)
{
    const char *tokens = getenv("ET199_TOKENS");
    return tokens ? (unsigned int)strtoul(tokens, NULL, 10) : 1;
}

unsigned int ETEnum(unsigned char *list, unsigned int *count)
{
    unsigned int tokens = token_count(), i;
    if (tokens == 0)
        return NO_TOKEN;
    if (list == NULL || *count < tokens) {
        *count = tokens;
        return MORE_DATA;
    }
    memset(list, 0, CONTEXT_SIZE * tokens);
    for (i = 0; i < tokens; i++)
        ((token_context *)(list + CONTEXT_SIZE * i))->index = i;
    *count = tokens;
    return 0;
}

unsigned int ETOpen(unsigned char *context)
{
    unsigned int token = token_bit(context);
    if (held & token)
        return IN_USE;
    held |= token;
    return 0;
}

unsigned int ETClose(unsigned char *context)
{
    held &= ~token_bit(context);
    return 0;
}

unsigned int ETVerifyPin(unsigned char *context, const unsigned char *pin, unsigned int len,
                         unsigned int type)
{
    const char *token_pin = getenv("ET199_PIN");
    if (!(held & token_bit(context)))
        return NOT_OPEN;
    if (token_pin == NULL || strlen(token_pin) != len || memcmp(token_pin, pin, len) != 0)
        return WRONG_PIN;
    return 0;
}

unsigned int ETControl(unsigned char *context, unsigned int code, const unsigned char *in,
                       unsigned int in_len, unsigned char *out, unsigned int out_len,
                       unsigned int *returned)
{
    const char *atr = getenv("ET199_ATR");
    unsigned int written = 0, byte;
    if (code != ATR_CODE)
        return BAD_CODE;
    if (atr == NULL)
        atr = DEFAULT_ATR;
    while (written < out_len && sscanf(atr + 2 * written, "%2x", &byte) == 1 && atr[2 * written + 1])
        out[written++] = (unsigned char)byte;
    *returned = written;
    return 0;
}

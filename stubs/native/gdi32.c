/*
 * Stand-in for the Windows gdi32 function EnumFontFamiliesEx, for Mono on Linux.
 * It lists this machine's fonts through fontconfig and calls the callback once per
 * face name and charset, with ENUMLOGFONTEX/NEWTEXTMETRICEX laid out as Mono marshals
 * the CaldaRa.Win32 structs (CharSet.Auto is one byte a character here, UTF-8).
 * A face that covers Japanese is reported with SHIFTJIS_CHARSET, any other with ANSI_CHARSET.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <fontconfig/fontconfig.h>

#define ANSI_CHARSET 0
#define DEFAULT_CHARSET 1
#define SHIFTJIS_CHARSET 128
#define RASTER_FONTTYPE 1
#define TRUETYPE_FONTTYPE 4

typedef struct {
	int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
	uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet;
	uint8_t lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
	char lfFaceName[32];
} LOGFONT;

typedef struct {
	LOGFONT elfLogFont;
	char elfFullName[64], elfStyle[32], elfScript[32];
} ENUMLOGFONTEX;

typedef struct {
	int32_t tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading;
	int32_t tmAveCharWidth, tmMaxCharWidth, tmWeight, tmOverhang;
	int32_t tmDigitizedAspectX, tmDigitizedAspectY;
	uint8_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
	uint8_t tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
	uint32_t ntmFlags, ntmSizeEM, ntmCellHeight, ntmAvgWidth;
	uint32_t fsUsb[4], fsCsb[2];
} NEWTEXTMETRICEX;

typedef int32_t (*EnumFontFamExProc)(const ENUMLOGFONTEX *, const NEWTEXTMETRICEX *, int32_t, int32_t);

/* UTF-8 copy cut at a character boundary so that it fits in size bytes with its NUL. */
static void copy_name(char *dst, const char *src, size_t size)
{
	size_t n = strlen(src);
	if (n >= size) {
		n = size - 1;
		while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80)
			n--;
	}
	memcpy(dst, src, n);
	dst[n] = 0;
}

int32_t EnumFontFamiliesEx(void *hdc, const LOGFONT *lpLogfont, EnumFontFamExProc proc, int32_t lParam, uint32_t dwFlags)
{
	FcPattern *pat;
	FcObjectSet *os;
	FcFontSet *fs;
	FcStrSet *seen;
	int32_t ret = 1;
	int i, j;

	if (!hdc || !lpLogfont || !proc || !FcInit())
		return 0;
	pat = FcPatternCreate();
	os = FcObjectSetBuild(FC_FAMILY, FC_STYLE, FC_LANG, FC_OUTLINE, FC_WEIGHT, FC_SLANT, FC_SPACING, NULL);
	fs = FcFontList(NULL, pat, os);
	seen = FcStrSetCreate();
	for (i = 0; fs && i < fs->nfont && ret; i++) {
		FcPattern *f = fs->fonts[i];
		FcLangSet *ls = NULL;
		FcChar8 *family, *style = (FcChar8 *)"";
		FcBool outline = FcTrue;
		int weight = FC_WEIGHT_REGULAR, slant = FC_SLANT_ROMAN, spacing = FC_PROPORTIONAL;
		int ja, charset;

		FcPatternGetLangSet(f, FC_LANG, 0, &ls);
		FcPatternGetString(f, FC_STYLE, 0, &style);
		FcPatternGetBool(f, FC_OUTLINE, 0, &outline);
		FcPatternGetInteger(f, FC_WEIGHT, 0, &weight);
		FcPatternGetInteger(f, FC_SLANT, 0, &slant);
		FcPatternGetInteger(f, FC_SPACING, 0, &spacing);
		ja = ls && FcLangSetHasLang(ls, (const FcChar8 *)"ja") == FcLangEqual;
		charset = ja ? SHIFTJIS_CHARSET : ANSI_CHARSET;
		if (lpLogfont->lfCharSet != DEFAULT_CHARSET && lpLogfont->lfCharSet != charset)
			continue;
		/* every family name of the face (English and localised) is a face name of its own */
		for (j = 0; ret && FcPatternGetString(f, FC_FAMILY, j, &family) == FcResultMatch; j++) {
			ENUMLOGFONTEX elf;
			NEWTEXTMETRICEX ntm;
			char key[48];

			if (lpLogfont->lfFaceName[0] && strcmp(lpLogfont->lfFaceName, (const char *)family) != 0)
				continue;
			memset(&elf, 0, sizeof elf);
			copy_name(elf.elfLogFont.lfFaceName, (const char *)family, sizeof elf.elfLogFont.lfFaceName);
			snprintf(key, sizeof key, "%d:%s", charset, elf.elfLogFont.lfFaceName);
			if (FcStrSetMember(seen, (const FcChar8 *)key))
				continue;
			FcStrSetAdd(seen, (const FcChar8 *)key);

			elf.elfLogFont.lfWeight = FcWeightToOpenType(weight);
			elf.elfLogFont.lfItalic = slant != FC_SLANT_ROMAN;
			elf.elfLogFont.lfCharSet = (uint8_t)charset;
			elf.elfLogFont.lfPitchAndFamily = spacing == FC_MONO ? 1 : 2; /* FIXED_PITCH / VARIABLE_PITCH */
			copy_name(elf.elfFullName, (const char *)family, sizeof elf.elfFullName);
			copy_name(elf.elfStyle, (const char *)style, sizeof elf.elfStyle);
			copy_name(elf.elfScript, ja ? "Japanese" : "Western", sizeof elf.elfScript);

			memset(&ntm, 0, sizeof ntm);
			ntm.tmWeight = elf.elfLogFont.lfWeight;
			ntm.tmItalic = elf.elfLogFont.lfItalic;
			ntm.tmPitchAndFamily = elf.elfLogFont.lfPitchAndFamily;
			ntm.tmCharSet = (uint8_t)charset;
			ntm.fsCsb[0] = ja ? 1u << 17 : 1u; /* code page 932 / 1252 */

			ret = proc(&elf, &ntm, outline ? TRUETYPE_FONTTYPE : RASTER_FONTTYPE, lParam);
		}
	}
	FcStrSetDestroy(seen);
	if (fs)
		FcFontSetDestroy(fs);
	FcObjectSetDestroy(os);
	FcPatternDestroy(pat);
	return ret;
}

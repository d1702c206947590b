/* Stand-in for gdi32.dll (Windows) under Mono: the calls of ImageConverter.BltBitmap
 * (CreateCompatibleDC, SelectObject, CreateDIBSection, BitBlt, DeleteDC, DeleteObject),
 * done with libgdiplus. Under Mono a bitmap handle (HBITMAP) is a libgdiplus GpBitmap:
 * Bitmap.GetHbitmap() returns one and Bitmap.FromHbitmap() copies one, so a DIB section is
 * a GpBitmap over memory of its own, and BitBlt copies pixels between the bitmaps selected
 * into two memory DCs; into a palette DIB (1, 4 or 8 bits) each pixel becomes the index of
 * the nearest colour of its colour table. Mono maps gdi32 to libgdiplus globally; the
 * assembly's own .config maps it to this library. */
#include <stdint.h>
#include <stdlib.h>

typedef void GpBitmap;
typedef struct { int32_t X, Y, Width, Height; } GpRect;
typedef struct {
	uint32_t Width, Height;
	int32_t Stride;
	int32_t PixelFormat;
	void *Scan0;
	uintptr_t Reserved;
	char libgdiplusPrivate[256]; /* libgdiplus keeps more fields here between lock and unlock */
} GpBitmapData;

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, GpBitmap **bitmap);
int GdipDisposeImage(GpBitmap *image);
int GdipGetImageWidth(GpBitmap *image, uint32_t *width);
int GdipGetImageHeight(GpBitmap *image, uint32_t *height);
int GdipBitmapLockBits(GpBitmap *bitmap, const GpRect *rect, uint32_t flags, int format, GpBitmapData *data);
int GdipBitmapUnlockBits(GpBitmap *bitmap, GpBitmapData *data);
int GdipSetImagePalette(GpBitmap *image, const void *palette);

#define PixelFormat1bppIndexed 0x00030101
#define PixelFormat4bppIndexed 0x00030402
#define PixelFormat8bppIndexed 0x00030803
#define PixelFormat24bppRGB 0x00021808
#define PixelFormat32bppRGB 0x00022009
#define PixelFormat32bppARGB 0x0026200a
#define ImageLockModeRead 1
#define ImageLockModeWrite 2
#define BI_RGB 0
#define DIB_RGB_COLORS 0
#define SRCCOPY 0x00cc0020

typedef struct {
	uint32_t biSize;
	int32_t biWidth, biHeight;
	int16_t biPlanes, biBitCount;
	uint32_t biCompression, biSizeImage;
	int32_t biXPelsPerMeter, biYPelsPerMeter;
	uint32_t biClrUsed, biClrImportant;
} BITMAPINFOHEADER;

typedef struct { GpBitmap *selected; } DC;

/* DIB sections made here, with the pixel memory each owns; a palette DIB keeps its colour
 * table (as libgdiplus palette entries, 0xAARRGGBB) to map the pixels BitBlt copies in. */
typedef struct Dib {
	GpBitmap *bitmap;
	void *bits;
	int bitCount, stride;
	struct { uint32_t Flags, Count, Entries[256]; } palette;
	struct Dib *next;
} Dib;
static Dib *dibs;

static Dib *find_dib(GpBitmap *bitmap)
{
	Dib *dib;
	for (dib = dibs; dib && dib->bitmap != bitmap; dib = dib->next)
		;
	return dib;
}

void *CreateCompatibleDC(void *hdc)
{
	(void)hdc;
	return calloc(1, sizeof(DC));
}

int32_t DeleteDC(void *hdc)
{
	if (!hdc)
		return 0;
	free(hdc);
	return 1;
}

void *SelectObject(void *hdc, void *object)
{
	DC *dc = hdc;
	GpBitmap *old;
	if (!dc || !object)
		return NULL;
	old = dc->selected;
	dc->selected = object;
	return old;
}

/* The pixel memory is laid out as libgdiplus reads it: rows top-down whatever the sign of
 * biHeight (it takes no negative stride), 4 bytes a pixel, or for 1, 4 and 8 bits the
 * indices in rows of whole 4-byte words. The colour table (RGBQUADs) follows the header:
 * biClrUsed entries, or all 2^biBitCount when that is 0. */
void *CreateDIBSection(void *hdc, const BITMAPINFOHEADER *bmi, uint32_t usage, void **bits, void *section, uint32_t offset)
{
	int width, height, format, stride, i;
	GpBitmap *bitmap = NULL;
	Dib *dib;
	const uint32_t *table;
	(void)hdc;
	if (bits)
		*bits = NULL;
	if (!bmi || usage != DIB_RGB_COLORS || section || offset || bmi->biCompression != BI_RGB)
		return NULL;
	width = bmi->biWidth;
	height = bmi->biHeight < 0 ? -bmi->biHeight : bmi->biHeight;
	if (width <= 0 || height <= 0)
		return NULL;
	switch (bmi->biBitCount) {
	case 1: format = PixelFormat1bppIndexed; break;
	case 4: format = PixelFormat4bppIndexed; break;
	case 8: format = PixelFormat8bppIndexed; break;
	case 24: format = PixelFormat24bppRGB; break;
	case 32: format = PixelFormat32bppRGB; break;
	default: return NULL;
	}
	/* libgdiplus keeps 24-bit pixels in 4 bytes too */
	stride = bmi->biBitCount > 8 ? width * 4 : (width * bmi->biBitCount + 31) / 32 * 4;
	if (!(dib = calloc(1, sizeof *dib)))
		return NULL;
	dib->bitCount = bmi->biBitCount;
	dib->stride = stride;
	if (dib->bitCount <= 8) {
		dib->palette.Count = bmi->biClrUsed && bmi->biClrUsed < (1u << dib->bitCount) ? bmi->biClrUsed : 1u << dib->bitCount;
		table = (const uint32_t *)((const char *)bmi + bmi->biSize);
		for (i = 0; i < (int)dib->palette.Count; i++)
			dib->palette.Entries[i] = 0xff000000u | (table[i] & 0xffffffu);
	}
	if (!(dib->bits = calloc((size_t)height, (size_t)stride))
		|| GdipCreateBitmapFromScan0(width, height, stride, format, dib->bits, &bitmap) != 0
		|| (dib->bitCount <= 8 && GdipSetImagePalette(bitmap, &dib->palette) != 0)) {
		if (bitmap)
			GdipDisposeImage(bitmap);
		free(dib->bits);
		free(dib);
		return NULL;
	}
	dib->bitmap = bitmap;
	dib->next = dibs;
	dibs = dib;
	if (bits)
		*bits = dib->bits;
	return bitmap;
}

int32_t DeleteObject(void *object)
{
	Dib **p, *dib;
	if (!object || GdipDisposeImage(object) != 0)
		return 0;
	for (p = &dibs; *p; p = &(*p)->next) {
		if ((*p)->bitmap == object) {
			dib = *p;
			*p = dib->next;
			free(dib->bits);
			free(dib);
			break;
		}
	}
	return 1;
}

/* The index of the colour table entry nearest to an ARGB pixel (alpha is not compared); the
 * first of equally near entries. */
static int nearest_index(const Dib *dib, uint32_t pixel)
{
	int i, best = 0;
	long d, bestDistance = -1;
	for (i = 0; i < (int)dib->palette.Count; i++) {
		uint32_t c = dib->palette.Entries[i];
		long r = (long)((pixel >> 16) & 0xff) - ((c >> 16) & 0xff);
		long g = (long)((pixel >> 8) & 0xff) - ((c >> 8) & 0xff);
		long b = (long)(pixel & 0xff) - (c & 0xff);
		d = r * r + g * g + b * b;
		if (bestDistance < 0 || d < bestDistance) {
			bestDistance = d;
			best = i;
		}
	}
	return best;
}

/* SRCCOPY: each pixel of the source rectangle, alpha byte included, goes to the destination,
 * which converts it to its own format (a 24-bit one drops the alpha; a palette DIB takes the
 * nearest colour of its table). */
int32_t BitBlt(void *hdcDst, int32_t xDst, int32_t yDst, int32_t w, int32_t h, void *hdcSrc, int32_t xSrc, int32_t ySrc, uint32_t rop)
{
	DC *dst = hdcDst, *src = hdcSrc;
	Dib *dib;
	uint32_t dw, dh, sw, sh;
	GpRect srcRect, dstRect;
	GpBitmapData srcData = { 0 }, dstData = { 0 };
	int y, ok;
	if (!dst || !src || !dst->selected || !src->selected || rop != SRCCOPY)
		return 0;
	if (GdipGetImageWidth(dst->selected, &dw) || GdipGetImageHeight(dst->selected, &dh)
		|| GdipGetImageWidth(src->selected, &sw) || GdipGetImageHeight(src->selected, &sh))
		return 0;
	/* Clip to both bitmaps. */
	if (xSrc < 0) { xDst -= xSrc; w += xSrc; xSrc = 0; }
	if (ySrc < 0) { yDst -= ySrc; h += ySrc; ySrc = 0; }
	if (xDst < 0) { xSrc -= xDst; w += xDst; xDst = 0; }
	if (yDst < 0) { ySrc -= yDst; h += yDst; yDst = 0; }
	if ((int64_t)xSrc + w > sw) w = (int32_t)sw - xSrc;
	if ((int64_t)ySrc + h > sh) h = (int32_t)sh - ySrc;
	if ((int64_t)xDst + w > dw) w = (int32_t)dw - xDst;
	if ((int64_t)yDst + h > dh) h = (int32_t)dh - yDst;
	if (w <= 0 || h <= 0)
		return 1;
	srcRect = (GpRect){ xSrc, ySrc, w, h };
	dstRect = (GpRect){ xDst, yDst, w, h };
	if (GdipBitmapLockBits(src->selected, &srcRect, ImageLockModeRead, PixelFormat32bppARGB, &srcData))
		return 0;
	if ((dib = find_dib(dst->selected)) && dib->bitCount <= 8) {
		for (y = 0; y < h; y++) {
			const uint32_t *s = (const uint32_t *)((const char *)srcData.Scan0 + (intptr_t)y * srcData.Stride);
			unsigned char *row = (unsigned char *)dib->bits + (intptr_t)(yDst + y) * dib->stride;
			int x;
			for (x = 0; x < w; x++) {
				int bit = (xDst + x) * dib->bitCount, shift = 8 - dib->bitCount - bit % 8;
				row[bit / 8] = (unsigned char)((row[bit / 8] & ~(((1 << dib->bitCount) - 1) << shift)) | nearest_index(dib, s[x]) << shift);
			}
		}
		GdipBitmapUnlockBits(src->selected, &srcData);
		return 1;
	}
	if (GdipBitmapLockBits(dst->selected, &dstRect, ImageLockModeWrite, PixelFormat32bppARGB, &dstData)) {
		GdipBitmapUnlockBits(src->selected, &srcData);
		return 0;
	}
	for (y = 0; y < h; y++) {
		const uint32_t *s = (const uint32_t *)((const char *)srcData.Scan0 + (intptr_t)y * srcData.Stride);
		uint32_t *d = (uint32_t *)((char *)dstData.Scan0 + (intptr_t)y * dstData.Stride);
		int x;
		for (x = 0; x < w; x++)
			d[x] = s[x];
	}
	ok = GdipBitmapUnlockBits(dst->selected, &dstData) == 0;
	GdipBitmapUnlockBits(src->selected, &srcData);
	return ok;
}

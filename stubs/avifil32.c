/*
 * Stand-in for avifil32.dll, Windows' AVI file library, which Mono on Linux does not have.
 * It holds the functions AVIWriter calls and writes a real RIFF AVI: 'hdrl' with 'avih' and one
 * 'strl' per stream in creation order, 'movi' with 00db/01wb chunks, and 'idx1'. No codec is
 * available here, so frames are stored uncompressed ('DIB ', BI_RGB) whatever codec is asked for.
 * The header has the standard layout, so the first stream's dwScale and dwRate stand at bytes
 * 0x80 and 0x84. Built by the SMTRC project with gcc and reached through a dllmap in App.config.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define HEADER_ROOM 4096          /* hdrl and a JUNK filler; 'movi' starts here */
#define MAX_STREAMS 8
#define AVIERR_OK 0
#define AVIERR_ERROR ((int)0x8004406B)
#define AVIERR_FILEOPEN ((int)0x80044067)
#define AVIIF_KEYFRAME 0x10
#define AVIF_HASINDEX 0x10

#pragma pack(push, 1)
typedef struct {
	uint32_t fccType, fccHandler, dwFlags, dwCaps;
	uint16_t wPriority, wLanguage;
	uint32_t dwScale, dwRate, dwStart, dwLength, dwInitialFrames, dwSuggestedBufferSize,
	         dwQuality, dwSampleSize;
	int32_t left, top, right, bottom;
	uint32_t dwEditCount, dwFormatChangeCount;
	uint16_t szName[64];
} AVISTREAMINFOW;

typedef struct {
	uint32_t ckid, flags, offset, size;
} INDEXENTRY;
#pragma pack(pop)

typedef struct AviFile AviFile;

typedef struct {
	AviFile *file;
	int number, refs;
	AVISTREAMINFOW info;
	unsigned char *format;
	int formatSize;
	uint32_t chunks, bytes, largest;
} AviStream;

struct AviFile {
	FILE *fp;
	AviStream *streams[MAX_STREAMS];
	int streamCount;
	INDEXENTRY *index;
	uint32_t indexCount, indexRoom;
	uint32_t moviEnd;
};

static const uint32_t VIDS = 0x73646976, AUDS = 0x73647561;

static uint32_t fourcc(const char *s)
{
	return (uint32_t)s[0] | (uint32_t)s[1] << 8 | (uint32_t)s[2] << 16 | (uint32_t)s[3] << 24;
}

static void put32(FILE *fp, uint32_t v) { fwrite(&v, 4, 1, fp); }
static void put16(FILE *fp, uint16_t v) { fwrite(&v, 2, 1, fp); }
static void putcc(FILE *fp, const char *s) { fwrite(s, 1, 4, fp); }

void AVIFileInit(void) {}
void AVIFileExit(void) {}

/* szFile is UTF-16, with '\' between folders as on Windows. */
int AVIFileOpen(AviFile **ppfile, const uint16_t *szFile, int mode, void *handler)
{
	char path[4096];
	size_t n = 0;
	(void)mode; (void)handler;
	*ppfile = NULL;
	for (; *szFile && n + 4 < sizeof path; szFile++) {
		uint32_t c = *szFile;
		if (c >= 0xD800 && c < 0xDC00 && szFile[1] >= 0xDC00 && szFile[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++szFile - 0xDC00);
		if (c == '\\') c = '/';
		if (c < 0x80) path[n++] = (char)c;
		else if (c < 0x800) { path[n++] = 0xC0 | c >> 6; path[n++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { path[n++] = 0xE0 | c >> 12; path[n++] = 0x80 | (c >> 6 & 0x3F); path[n++] = 0x80 | (c & 0x3F); }
		else { path[n++] = 0xF0 | c >> 18; path[n++] = 0x80 | (c >> 12 & 0x3F); path[n++] = 0x80 | (c >> 6 & 0x3F); path[n++] = 0x80 | (c & 0x3F); }
	}
	path[n] = 0;
	AviFile *file = calloc(1, sizeof *file);
	if (!file || !(file->fp = fopen(path, "w+b"))) { free(file); return AVIERR_FILEOPEN; }
	fseek(file->fp, HEADER_ROOM + 12, SEEK_SET);
	file->moviEnd = HEADER_ROOM + 12;
	*ppfile = file;
	return AVIERR_OK;
}

int AVIFileCreateStream(AviFile *file, AviStream **ppavi, const AVISTREAMINFOW *psi)
{
	*ppavi = NULL;
	if (!file || file->streamCount == MAX_STREAMS) return AVIERR_ERROR;
	AviStream *stream = calloc(1, sizeof *stream);
	if (!stream) return AVIERR_ERROR;
	stream->file = file;
	stream->number = file->streamCount;
	stream->refs = 1;
	stream->info = *psi;
	file->streams[file->streamCount++] = stream;
	*ppavi = stream;
	return AVIERR_OK;
}

/* Without a codec the "compressed" stream is the source stream itself, stored as it comes. */
int AVIMakeCompressedStream(AviStream **ppsCompressed, AviStream *psSource, void *options, void *handler)
{
	(void)options; (void)handler;
	*ppsCompressed = psSource;
	if (!psSource) return AVIERR_ERROR;
	psSource->refs++;
	return AVIERR_OK;
}

int AVIStreamSetFormat(AviStream *stream, int pos, const void *format, int size)
{
	(void)pos;
	if (!stream || size <= 0) return AVIERR_ERROR;
	free(stream->format);
	stream->format = malloc(size);
	if (!stream->format) return AVIERR_ERROR;
	memcpy(stream->format, format, size);
	stream->formatSize = size;
	if (stream->info.fccType == VIDS && size >= 20)
		memset(stream->format + 16, 0, 4);    /* biCompression = BI_RGB */
	return AVIERR_OK;
}

/* A stream's length: its sample count where samples have a fixed size, else its chunk count. */
static uint32_t stream_length(const AviStream *s)
{
	return s->info.dwSampleSize ? s->bytes / s->info.dwSampleSize : s->chunks;
}

int AVIStreamWrite(AviStream *stream, int start, int samples, const void *buffer, int size,
                    int flags, int *samplesWritten, int *bytesWritten)
{
	(void)flags;
	if (!stream || size < 0) return AVIERR_ERROR;
	/* A stream of fixed-size samples takes whole samples, written on from its end. */
	if (stream->info.dwSampleSize && ((uint32_t)samples * stream->info.dwSampleSize != (uint32_t)size ||
	                                  (uint32_t)start != stream_length(stream)))
		return AVIERR_ERROR;
	AviFile *file = stream->file;
	char id[5];
	snprintf(id, sizeof id, "%02d%s", stream->number, stream->info.fccType == AUDS ? "wb" : "db");
	if (file->indexCount == file->indexRoom) {
		uint32_t room = file->indexRoom ? file->indexRoom * 2 : 256;
		INDEXENTRY *index = realloc(file->index, room * sizeof *index);
		if (!index) return AVIERR_ERROR;
		file->index = index;
		file->indexRoom = room;
	}
	INDEXENTRY *entry = &file->index[file->indexCount++];
	entry->ckid = fourcc(id);
	entry->flags = AVIIF_KEYFRAME;
	entry->offset = file->moviEnd - (HEADER_ROOM + 8);   /* from the 'movi' tag */
	entry->size = (uint32_t)size;
	fseek(file->fp, file->moviEnd, SEEK_SET);
	putcc(file->fp, id);
	put32(file->fp, (uint32_t)size);
	if (fwrite(buffer, 1, size, file->fp) != (size_t)size) return AVIERR_ERROR;
	if (size & 1) fputc(0, file->fp);
	file->moviEnd += 8 + size + (size & 1);
	stream->chunks++;
	stream->bytes += size;
	if ((uint32_t)size > stream->largest) stream->largest = size;
	if (samplesWritten) *samplesWritten = samples;
	if (bytesWritten) *bytesWritten = size;
	return AVIERR_OK;
}

int AVIStreamRelease(AviStream *stream)
{
	return stream ? --stream->refs : 0;
}

static int write_headers(AviFile *file)
{
	FILE *fp = file->fp;
	AviStream *video = NULL;
	uint32_t hdrl = 4 + 64, largest = 0, i;
	for (i = 0; i < (uint32_t)file->streamCount; i++) {
		AviStream *s = file->streams[i];
		hdrl += 12 + 64 + 8 + s->formatSize + (s->formatSize & 1);
		if (!video && s->info.fccType == VIDS) video = s;
		if (s->largest > largest) largest = s->largest;
	}
	if (12 + 8 + hdrl + 8 > HEADER_ROOM) return 0;
	int32_t width = video && video->formatSize >= 12 ? *(int32_t *)(video->format + 4) : 0;
	int32_t height = video && video->formatSize >= 12 ? *(int32_t *)(video->format + 8) : 0;

	fseek(fp, 0, SEEK_SET);
	putcc(fp, "RIFF"); put32(fp, file->moviEnd - 8 + 8 + file->indexCount * 16); putcc(fp, "AVI ");
	putcc(fp, "LIST"); put32(fp, hdrl); putcc(fp, "hdrl");
	putcc(fp, "avih"); put32(fp, 56);
	put32(fp, video && video->info.dwRate ? (uint32_t)(1000000.0 * video->info.dwScale / video->info.dwRate) : 0);
	put32(fp, 0); put32(fp, 0); put32(fp, AVIF_HASINDEX);
	put32(fp, video ? video->chunks : 0); put32(fp, 0); put32(fp, file->streamCount);
	put32(fp, largest); put32(fp, width); put32(fp, height < 0 ? -height : height);
	put32(fp, 0); put32(fp, 0); put32(fp, 0); put32(fp, 0);
	for (i = 0; i < (uint32_t)file->streamCount; i++) {
		AviStream *s = file->streams[i];
		AVISTREAMINFOW *info = &s->info;
		putcc(fp, "LIST"); put32(fp, 4 + 64 + 8 + s->formatSize + (s->formatSize & 1)); putcc(fp, "strl");
		putcc(fp, "strh"); put32(fp, 56);
		put32(fp, info->fccType); put32(fp, info->fccType == VIDS ? fourcc("DIB ") : info->fccHandler);
		put32(fp, info->dwFlags); put16(fp, info->wPriority); put16(fp, info->wLanguage);
		put32(fp, info->dwInitialFrames); put32(fp, info->dwScale); put32(fp, info->dwRate);
		put32(fp, info->dwStart); put32(fp, stream_length(s)); put32(fp, s->largest);
		put32(fp, info->dwQuality); put32(fp, info->dwSampleSize);
		put16(fp, 0); put16(fp, 0);
		put16(fp, (uint16_t)(s == video ? width : info->right)); put16(fp, (uint16_t)(s == video ? (height < 0 ? -height : height) : info->bottom));
		putcc(fp, "strf"); put32(fp, s->formatSize);
		fwrite(s->format, 1, s->formatSize, fp);
		if (s->formatSize & 1) fputc(0, fp);
	}
	long junk = HEADER_ROOM - ftell(fp) - 8;
	putcc(fp, "JUNK"); put32(fp, (uint32_t)junk);
	for (; junk > 0; junk--) fputc(0, fp);
	putcc(fp, "LIST"); put32(fp, file->moviEnd - (HEADER_ROOM + 8)); putcc(fp, "movi");
	return 1;
}

int AVIFileRelease(AviFile *file)
{
	if (!file) return 0;
	int ok = 1, i;
	fseek(file->fp, file->moviEnd, SEEK_SET);
	putcc(file->fp, "idx1");
	put32(file->fp, file->indexCount * 16);
	if (file->indexCount) fwrite(file->index, sizeof(INDEXENTRY), file->indexCount, file->fp);
	ok = write_headers(file);
	if (fclose(file->fp) != 0) ok = 0;
	for (i = 0; i < file->streamCount; i++) {
		free(file->streams[i]->format);
		free(file->streams[i]);
	}
	free(file->index);
	free(file);
	return ok ? 0 : AVIERR_ERROR;
}

/*
 * Stand-in for the native FlashWriter.dll (declared in 003_Sankey/src/FlashWriterApi.cs), which
 * writes Flash movies and cannot be had here. It keeps the movie as the calls arrive and SaveMovie
 * writes it as a plain text listing: the movie size and frame rate, then frame by frame the shapes
 * on show with their points, colours, widths and texts (images with their bounds and byte counts).
 * Built by stubs/Stubs.csproj with gcc into a file named FlashWriter.dll.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { POLYGON, TEXT, IMAGE, TRANSPARENT_IMAGE };

typedef struct
{
	int kind;
	int id;
	int added;		/* frame in which the shape was added */
	int removed;	/* frame in which it was cleared, -1 while on show */
	float *points;	/* polygon: nPoints floats as given */
	int nPoints;
	unsigned int borderColor, color1, color2, fontColor;
	float borderWidth;
	float gradient[4];	/* color1 x, y, color2 x, y */
	float bounds[4];	/* xmin, ymin, xmax, ymax */
	char *text, *fontName;
	int align;
	float fontHeight;
	int bitmapX, bitmapY, jpegSize, alphaSize;
} Shape;

typedef struct
{
	int sizeX, sizeY, framesPerSecond;
	int frame;		/* index of the frame being built */
	Shape **shapes;
	int count, capacity;
} Movie;

static char *CopyString(const char *s)
{
	char *c = malloc(strlen(s) + 1);
	strcpy(c, s);
	return c;
}

static Shape *NewShape(Movie *movie, int kind)
{
	Shape *shape = calloc(1, sizeof(Shape));
	if(movie->count == movie->capacity)
	{
		movie->capacity = movie->capacity ? movie->capacity*2 : 64;
		movie->shapes = realloc(movie->shapes, movie->capacity*sizeof(Shape *));
	}
	movie->shapes[movie->count++] = shape;
	shape->kind = kind;
	shape->id = movie->count;
	shape->added = movie->frame;
	shape->removed = -1;
	return shape;
}

void *CreateMovieObject(int sizeX, int sizeY, int framesPerSecond)
{
	Movie *movie = calloc(1, sizeof(Movie));
	movie->sizeX = sizeX;
	movie->sizeY = sizeY;
	movie->framesPerSecond = framesPerSecond;
	return movie;
}

void AddNewFrame(Movie *movie)
{
	movie->frame++;
}

/*
 * poly holds nSize floats: a start point x, y, then records: 0, x, y for a line to x, y, or
 * 1, cx, cy, radius, start angle, end angle, x, y for an arc ending at x, y (angles in radians).
 */
void *AddPolygon(Movie *movie, const float *poly, int nSize,
	unsigned int borderColor, float borderWidth, unsigned int color1, unsigned int color2,
	float color1X, float color1Y, float color2X, float color2Y)
{
	Shape *shape = NewShape(movie, POLYGON);
	shape->nPoints = nSize;
	shape->points = malloc(nSize*sizeof(float));
	memcpy(shape->points, poly, nSize*sizeof(float));
	shape->borderColor = borderColor;
	shape->borderWidth = borderWidth;
	shape->color1 = color1;
	shape->color2 = color2;
	shape->gradient[0] = color1X;
	shape->gradient[1] = color1Y;
	shape->gradient[2] = color2X;
	shape->gradient[3] = color2Y;
	return shape;
}

void *AddText(Movie *movie, float xmin, float ymin, float xmax, float ymax,
	const char *text, int align, const char *fontName, float fontHeight, unsigned int fontColor)
{
	Shape *shape = NewShape(movie, TEXT);
	shape->bounds[0] = xmin;
	shape->bounds[1] = ymin;
	shape->bounds[2] = xmax;
	shape->bounds[3] = ymax;
	shape->text = CopyString(text);
	shape->align = align;
	shape->fontName = CopyString(fontName);
	shape->fontHeight = fontHeight;
	shape->fontColor = fontColor;
	return shape;
}

static Shape *NewImage(Movie *movie, int kind, float xmin, float ymin, float xmax, float ymax,
	int bitmapX, int bitmapY, int jpegSize)
{
	Shape *shape = NewShape(movie, kind);
	shape->bounds[0] = xmin;
	shape->bounds[1] = ymin;
	shape->bounds[2] = xmax;
	shape->bounds[3] = ymax;
	shape->bitmapX = bitmapX;
	shape->bitmapY = bitmapY;
	shape->jpegSize = jpegSize;
	return shape;
}

/* Serves both managed overloads (byte[] and IntPtr); only the size of the data is kept. */
void *AddImage(Movie *movie, float xmin, float ymin, float xmax, float ymax,
	int bitmapX, int bitmapY, const unsigned char *jpeg, int jpegSize)
{
	return NewImage(movie, IMAGE, xmin, ymin, xmax, ymax, bitmapX, bitmapY, jpegSize);
}

void *AddTransparentImage(Movie *movie, float xmin, float ymin, float xmax, float ymax,
	int bitmapX, int bitmapY, const unsigned char *jpeg, int jpegSize,
	const unsigned char *alpha, int alphaSize)
{
	Shape *shape = NewImage(movie, TRANSPARENT_IMAGE, xmin, ymin, xmax, ymax, bitmapX, bitmapY, jpegSize);
	shape->alphaSize = alphaSize;
	return shape;
}

void ClearShape(Movie *movie, Shape *shape)
{
	if(shape->removed < 0) shape->removed = movie->frame;
}

static void WritePoint(FILE *f, const float *point)
{
	fprintf(f, " %g,%g", point[0], point[1]);
}

static void WritePolygon(FILE *f, const float *p, int n)
{
	int i = 2;
	WritePoint(f, p);
	while(i < n)
	{
		if(p[i] == 1 && i + 7 < n)
		{
			fprintf(f, " arc centre %g,%g radius %g angles %g %g to %g,%g",
				p[i + 1], p[i + 2], p[i + 3], p[i + 4], p[i + 5], p[i + 6], p[i + 7]);
			i += 8;
		}
		else if(p[i] == 0 && i + 2 < n)
		{
			fprintf(f, " line");
			WritePoint(f, p + i + 1);
			i += 3;
		}
		else
		{
			fprintf(f, " (bad record %g)", p[i]);
			break;
		}
	}
}

/* Quotes, backslashes and line breaks are escaped so that each shape stays on one line. */
static void WriteText(FILE *f, const char *t)
{
	for(; *t; t++)
	{
		if(*t == '\n') fprintf(f, "\\n");
		else if(*t == '\r') fprintf(f, "\\r");
		else if(*t == '"' || *t == '\\') fprintf(f, "\\%c", *t);
		else fputc(*t, f);
	}
}

static void WriteShape(FILE *f, Shape *s)
{
	switch(s->kind)
	{
		case POLYGON:
			fprintf(f, "  polygon %d border #%08X %g fill #%08X at %g,%g to #%08X at %g,%g:",
				s->id, s->borderColor, s->borderWidth, s->color1, s->gradient[0], s->gradient[1],
				s->color2, s->gradient[2], s->gradient[3]);
			WritePolygon(f, s->points, s->nPoints);
			break;
		case TEXT:
			fprintf(f, "  text %d bounds %g,%g %g,%g align %d font %s %g colour #%08X \"",
				s->id, s->bounds[0], s->bounds[1], s->bounds[2], s->bounds[3], s->align,
				s->fontName, s->fontHeight, s->fontColor);
			WriteText(f, s->text);
			fprintf(f, "\"");
			break;
		default:
			fprintf(f, "  %s %d bounds %g,%g %g,%g bitmap %dx%d jpeg %d bytes",
				s->kind == IMAGE ? "image" : "transparent-image", s->id,
				s->bounds[0], s->bounds[1], s->bounds[2], s->bounds[3], s->bitmapX, s->bitmapY, s->jpegSize);
			if(s->kind == TRANSPARENT_IMAGE) fprintf(f, " alpha %d bytes", s->alphaSize);
			break;
	}
	fprintf(f, "\n");
}

/* Returns a 4-byte BOOL, as the default marshaling of a managed bool expects. */
int SaveMovie(Movie *movie, const char *fileName)
{
	FILE *f = fopen(fileName, "w");
	int frame, i;
	if(f == NULL) return 0;
	fprintf(f, "movie %d x %d, %d frames per second, %d frames\n",
		movie->sizeX, movie->sizeY, movie->framesPerSecond, movie->frame + 1);
	for(frame = 0; frame <= movie->frame; frame++)
	{
		fprintf(f, "frame %d\n", frame);
		for(i = 0; i < movie->count; i++)
		{
			Shape *s = movie->shapes[i];
			if(s->added <= frame && (s->removed < 0 || s->removed > frame)) WriteShape(f, s);
		}
	}
	return fclose(f) == 0;
}

void DisposeMovie(Movie *movie)
{
	int i;
	for(i = 0; i < movie->count; i++)
	{
		free(movie->shapes[i]->points);
		free(movie->shapes[i]->text);
		free(movie->shapes[i]->fontName);
		free(movie->shapes[i]);
	}
	free(movie->shapes);
	free(movie);
}

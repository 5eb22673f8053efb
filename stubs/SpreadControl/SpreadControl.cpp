// Stand-in for the native Spread ActiveX control (FarPoint Spread 8), which can't be had here.
// An in-memory control per window handle (any non-zero value; created on first use) answers the
// control's SS* C API as FarPoint.Com.Excel.SpreadDll declares it. Sheets, columns and rows are
// 1-based; -1 stands for a whole column, row or sheet. It computes no formulas.
#include "SpreadControl.h"

#include <algorithm>
#include <cstring>
#include <mutex>
#include <strings.h>

#define SS_EXPORT extern "C" __attribute__((visibility("default")))

namespace {

std::recursive_mutex lock;
std::map<HWND, Control *> controls;
std::vector<LOGFONTA> fonts; // font handle = FONT_BASE + index
const uintptr_t FONT_BASE = 0x46000;

enum { SSB_PROTECT = 0, SSB_SHOWCOLHEADERS = 3, SSB_SHOWROWHEADERS = 4 };

Control *Find(HWND hWnd)
{
    if (hWnd == nullptr)
        return nullptr;
    Control *&c = controls[hWnd];
    if (c == nullptr)
        c = new Control();
    return c;
}

#define CONTROL(fail)                       \
    std::lock_guard<std::recursive_mutex> guard(lock); \
    Control *ctl = Find(hWnd);              \
    if (ctl == nullptr)                     \
        return fail;                        \
    Sheet &sh = ctl->Current();             \
    (void)sh;

// Copies s into buf as a NUL-terminated string of at most len bytes (len < 0: no limit).
int CopyOut(const std::string &s, char *buf, long len)
{
    if (buf == nullptr)
        return (int)s.size();
    size_t n = s.size();
    if (len >= 0)
    {
        if (len == 0)
            return 0;
        n = std::min(n, (size_t)(len - 1));
    }
    memcpy(buf, s.data(), n);
    buf[n] = 0;
    return (int)n;
}

std::string In(const char *s) { return s ? std::string(s) : std::string(); }

// Every (row, col) key that a range addresses: the sheet, columns col..col2, rows row..row2, or a block of cells.
std::vector<RowCol> Targets(int col, int row, int col2, int row2)
{
    std::vector<RowCol> keys;
    if (col2 == -1 || col == -1)
        col2 = col;
    if (row2 == -1 || row == -1)
        row2 = row;
    for (int r = std::min(row, row2); r <= std::max(row, row2); r++)
        for (int c = std::min(col, col2); c <= std::max(col, col2); c++)
            keys.push_back(RowCol(r, c));
    return keys;
}

const Style *Direct(Sheet &sh, int col, int row)
{
    auto it = sh.styles.find(RowCol(row, col));
    return it == sh.styles.end() ? nullptr : &it->second;
}

bool CellHolds(const Sheet &sh, const RowCol &key)
{
    auto c = sh.cells.find(key);
    if (c != sh.cells.end() && (!c->second.value.empty() || !c->second.formula.empty() || !c->second.note.empty()))
        return true;
    auto s = sh.styles.find(key);
    if (s != sh.styles.end() && s->second.IsSet())
        return true;
    return sh.spans.count(key) != 0;
}

void Put(uint8_t *&p, const void *v, size_t n)
{
    memcpy(p, v, n);
    p += n;
}
template <typename T> void Put(uint8_t *&p, T v) { Put(p, &v, sizeof v); }
void PutString(uint8_t *&p, const char *s, size_t n)
{
    memset(p, 0, n);
    if (s != nullptr)
        memcpy(p, s, std::min(n, strlen(s)));
    p += n;
}

// Starts the 71-byte packed cell-type record: type byte, control id (short), style (int).
uint8_t *BeginType(void *ct, uint8_t type, int32_t style)
{
    uint8_t *p = (uint8_t *)ct;
    memset(p, 0, CELLTYPE_SIZE);
    Put<uint8_t>(p, type);
    Put<int16_t>(p, 0);
    Put<int32_t>(p, style);
    return p;
}

void *InternFont(const LOGFONTA *lf)
{
    for (size_t i = 0; i < fonts.size(); i++)
        if (memcmp(&fonts[i], lf, sizeof(LOGFONTA)) == 0)
            return (void *)(FONT_BASE + i);
    fonts.push_back(*lf);
    return (void *)(FONT_BASE + fonts.size() - 1);
}

const LOGFONTA *FontOf(void *h)
{
    uintptr_t i = (uintptr_t)h - FONT_BASE;
    return (uintptr_t)h >= FONT_BASE && i < fonts.size() ? &fonts[i] : nullptr;
}

std::string SheetDefaultName(int index) { return "Sheet" + std::to_string(index); }

} // namespace

bool Style::IsSet() const
{
    if (hasBack || hasFore || font != nullptr || lock != 0 || hasType)
        return true;
    for (const BorderSide &b : border)
        if (b.style != 0)
            return true;
    return false;
}

Sheet::Sheet(int index) : name(SheetDefaultName(index))
{
    memset(&pageFormat, 0, sizeof pageFormat);
    pageFormat.fDrawColors = 1;
    pageFormat.fShowGrid = 1;
    pageFormat.fShowColHeaders = 1;
    pageFormat.fShowRowHeaders = 1;
    pageFormat.fUseDataMax = 1;
    pageFormat.lFirstPageNumber = 1;
    pageFormat.ZoomFactor = 1.0;
    pageFormat.nBestFitPagesWide = 1;
    pageFormat.nBestFitPagesTall = 1;
}

Sheet::~Sheet() { delete[] selBuffer; }

Control::Control() { Reset(); }

Control::~Control()
{
    for (Sheet *s : sheets)
        delete s;
}

void Control::Reset()
{
    for (Sheet *s : sheets)
        delete s;
    sheets.assign(1, new Sheet(1));
    current = active = 1;
    bools.clear();
    for (int b : {0, 5, 6, 7, 8, 9, 10, 11, 25})
        bools[b] = true;
    iteration = false;
    maxIterations = 1;
    maxChange = 0.001;
    refStyle = 1;
    tabStripPolicy = 0;
    tabStripRatio = 0.5;
    tabStripLeftSheet = 1;
    noteIndicator = 0;
    customNames.clear();
}

// ---- workbook ----

SS_EXPORT BOOL SSReset(HWND hWnd)
{
    CONTROL(0)
    ctl->Reset();
    return 1;
}

// The sheet is 0-based here: PriraLioStub.OpenExcelEx passes its spreadSheetIndex, which the adapter selects as SSSetSheet(index + 1).
SS_EXPORT BOOL SSResetSheet(HWND hWnd, int16_t sheet)
{
    CONTROL(0)
    if (sheet < 0 || sheet >= (int)ctl->sheets.size())
        return 0;
    delete ctl->sheets[sheet];
    ctl->sheets[sheet] = new Sheet(sheet + 1);
    return 1;
}

SS_EXPORT int16_t SSGetSheetCount(HWND hWnd)
{
    CONTROL(0)
    return (int16_t)ctl->sheets.size();
}

SS_EXPORT BOOL SSSetSheetCount(HWND hWnd, int16_t count)
{
    CONTROL(0)
    if (count < 1)
        return 0;
    while ((int)ctl->sheets.size() > count)
    {
        delete ctl->sheets.back();
        ctl->sheets.pop_back();
    }
    while ((int)ctl->sheets.size() < count)
        ctl->sheets.push_back(new Sheet((int)ctl->sheets.size() + 1));
    ctl->current = std::min(ctl->current, (int)count);
    ctl->active = std::min(ctl->active, (int)count);
    return 1;
}

SS_EXPORT int16_t SSGetSheet(HWND hWnd)
{
    CONTROL(0)
    return (int16_t)ctl->current;
}

SS_EXPORT BOOL SSSetSheet(HWND hWnd, int16_t sheet)
{
    CONTROL(0)
    if (sheet < 1 || sheet > (int)ctl->sheets.size())
        return 0;
    ctl->current = sheet;
    return 1;
}

SS_EXPORT int16_t SSGetActiveSheet(HWND hWnd)
{
    CONTROL(0)
    return (int16_t)ctl->active;
}

SS_EXPORT BOOL SSSetActiveSheet(HWND hWnd, int16_t sheet)
{
    CONTROL(0)
    if (sheet < 1 || sheet > (int)ctl->sheets.size())
        return 0;
    ctl->active = sheet;
    return 1;
}

SS_EXPORT int16_t SSGetSheetName(HWND hWnd, int16_t sheet, char *name, int16_t len)
{
    CONTROL(0)
    if (sheet < 1 || sheet > (int)ctl->sheets.size())
        return 0;
    const std::string &s = ctl->sheets[sheet - 1]->name;
    return (int16_t)(name == nullptr ? (int)s.size() : CopyOut(s, name, len));
}

SS_EXPORT BOOL SSSetSheetName(HWND hWnd, int16_t sheet, const char *name)
{
    CONTROL(0)
    if (sheet < 1 || sheet > (int)ctl->sheets.size())
        return 0;
    ctl->sheets[sheet - 1]->name = In(name);
    return 1;
}

SS_EXPORT BOOL SSGetSheetVisible(HWND hWnd, int16_t sheet)
{
    CONTROL(0)
    return sheet >= 1 && sheet <= (int)ctl->sheets.size() && ctl->sheets[sheet - 1]->visible;
}

SS_EXPORT BOOL SSSetSheetVisible(HWND hWnd, int16_t sheet, BOOL visible)
{
    CONTROL(0)
    if (sheet < 1 || sheet > (int)ctl->sheets.size())
        return 0;
    ctl->sheets[sheet - 1]->visible = visible != 0;
    return 1;
}

// The header flags belong to the current sheet; the other flags to the workbook.
SS_EXPORT BOOL SSGetBool(HWND hWnd, int16_t index)
{
    CONTROL(0)
    if (index == SSB_SHOWCOLHEADERS)
        return sh.showColHeaders;
    if (index == SSB_SHOWROWHEADERS)
        return sh.showRowHeaders;
    auto it = ctl->bools.find(index);
    return it != ctl->bools.end() && it->second;
}

SS_EXPORT BOOL SSSetBool(HWND hWnd, int16_t index, BOOL value)
{
    CONTROL(0)
    BOOL old = SSGetBool(hWnd, index);
    if (index == SSB_SHOWCOLHEADERS)
        sh.showColHeaders = value != 0;
    else if (index == SSB_SHOWROWHEADERS)
        sh.showRowHeaders = value != 0;
    else
        ctl->bools[index] = value != 0;
    return old;
}

SS_EXPORT BOOL SSGetIteration(HWND hWnd, int16_t *maxIterations, double *maxChange)
{
    CONTROL(0)
    if (maxIterations)
        *maxIterations = ctl->maxIterations;
    if (maxChange)
        *maxChange = ctl->maxChange;
    return ctl->iteration;
}

SS_EXPORT BOOL SSSetIteration(HWND hWnd, BOOL iteration, int16_t maxIterations, double maxChange)
{
    CONTROL(0)
    ctl->iteration = iteration != 0;
    ctl->maxIterations = maxIterations;
    ctl->maxChange = maxChange;
    return 1;
}

SS_EXPORT int32_t SSGetRefStyle(HWND hWnd)
{
    CONTROL(0)
    return ctl->refStyle;
}

SS_EXPORT int32_t SSSetRefStyle(HWND hWnd, int32_t refStyle)
{
    CONTROL(0)
    int old = ctl->refStyle;
    ctl->refStyle = refStyle;
    return old;
}

SS_EXPORT int32_t SSGetTabStripPolicy(HWND hWnd)
{
    CONTROL(0)
    return ctl->tabStripPolicy;
}

SS_EXPORT void SSSetTabStripPolicy(HWND hWnd, int32_t policy)
{
    CONTROL()
    ctl->tabStripPolicy = policy;
}

SS_EXPORT double SSGetTabStripRatio(HWND hWnd)
{
    CONTROL(0)
    return ctl->tabStripRatio;
}

SS_EXPORT void SSSetTabStripRatio(HWND hWnd, double ratio)
{
    CONTROL()
    ctl->tabStripRatio = ratio;
}

SS_EXPORT int16_t SSGetTabStripLeftSheet(HWND hWnd)
{
    CONTROL(0)
    return ctl->tabStripLeftSheet;
}

SS_EXPORT void SSSetTabStripLeftSheet(HWND hWnd, int16_t sheet)
{
    CONTROL()
    ctl->tabStripLeftSheet = sheet;
}

SS_EXPORT uint16_t SSGetCellNoteIndicator(HWND hWnd)
{
    CONTROL(0)
    return ctl->noteIndicator;
}

SS_EXPORT void SSSetCellNoteIndicator(HWND hWnd, uint16_t indicator)
{
    CONTROL()
    ctl->noteIndicator = indicator;
}

// Custom names, in the order they were first set; prevName "" starts the walk.
static std::vector<std::pair<std::string, std::string>>::iterator FindName(Control *ctl, const std::string &name)
{
    return std::find_if(ctl->customNames.begin(), ctl->customNames.end(),
                        [&](const std::pair<std::string, std::string> &n) { return strcasecmp(n.first.c_str(), name.c_str()) == 0; });
}

static const std::string *NextName(Control *ctl, const char *prevName)
{
    std::string prev = In(prevName);
    if (prev.empty())
        return ctl->customNames.empty() ? nullptr : &ctl->customNames.front().first;
    auto it = FindName(ctl, prev);
    if (it == ctl->customNames.end() || ++it == ctl->customNames.end())
        return nullptr;
    return &it->first;
}

SS_EXPORT int32_t SSQueryCustomNameLen(HWND hWnd, const char *prevName)
{
    CONTROL(0)
    const std::string *next = NextName(ctl, prevName);
    return next ? (int32_t)next->size() : 0;
}

SS_EXPORT int32_t SSQueryCustomName(HWND hWnd, const char *prevName, char *name, int32_t len)
{
    CONTROL(0)
    const std::string *next = NextName(ctl, prevName);
    return next ? CopyOut(*next, name, len) : 0;
}

SS_EXPORT int32_t SSGetCustomNameLen(HWND hWnd, const char *name)
{
    CONTROL(0)
    auto it = FindName(ctl, In(name));
    return it == ctl->customNames.end() ? 0 : (int32_t)it->second.size();
}

SS_EXPORT BOOL SSGetCustomName(HWND hWnd, const char *name, char *value, int32_t len)
{
    CONTROL(0)
    auto it = FindName(ctl, In(name));
    if (it == ctl->customNames.end())
        return 0;
    CopyOut(it->second, value, len);
    return 1;
}

// An empty definition deletes the name.
SS_EXPORT BOOL SSSetCustomName(HWND hWnd, const char *name, const char *value)
{
    CONTROL(0)
    std::string n = In(name), v = In(value);
    if (n.empty())
        return 0;
    auto it = FindName(ctl, n);
    if (v.empty())
    {
        if (it != ctl->customNames.end())
            ctl->customNames.erase(it);
    }
    else if (it != ctl->customNames.end())
        it->second = v;
    else
        ctl->customNames.push_back(std::make_pair(n, v));
    return 1;
}

// ---- sheet ----

SS_EXPORT int32_t SSGetMaxRows(HWND hWnd)
{
    CONTROL(0)
    return sh.maxRows;
}

SS_EXPORT void SSSetMaxRows(HWND hWnd, int32_t maxRows)
{
    CONTROL()
    sh.maxRows = maxRows;
}

SS_EXPORT int32_t SSGetMaxCols(HWND hWnd)
{
    CONTROL(0)
    return sh.maxCols;
}

SS_EXPORT void SSSetMaxCols(HWND hWnd, int32_t maxCols)
{
    CONTROL()
    sh.maxCols = maxCols;
}

SS_EXPORT int32_t SSGetColHeaderDisplay(HWND hWnd)
{
    CONTROL(0)
    return sh.colHeaderDisplay;
}

SS_EXPORT int32_t SSSetColHeaderDisplay(HWND hWnd, int32_t display)
{
    CONTROL(0)
    std::swap(sh.colHeaderDisplay, display);
    return display;
}

SS_EXPORT int32_t SSGetRowHeaderDisplay(HWND hWnd)
{
    CONTROL(0)
    return sh.rowHeaderDisplay;
}

SS_EXPORT int32_t SSSetRowHeaderDisplay(HWND hWnd, int32_t display)
{
    CONTROL(0)
    std::swap(sh.rowHeaderDisplay, display);
    return display;
}

SS_EXPORT int32_t SSGetColHeaderRows(HWND hWnd)
{
    CONTROL(0)
    return sh.colHeaderRows;
}

SS_EXPORT void SSSetColHeaderRows(HWND hWnd, int32_t rows)
{
    CONTROL()
    sh.colHeaderRows = rows;
}

SS_EXPORT int32_t SSGetRowHeaderCols(HWND hWnd)
{
    CONTROL(0)
    return sh.rowHeaderCols;
}

SS_EXPORT void SSSetRowHeaderCols(HWND hWnd, int32_t cols)
{
    CONTROL()
    sh.rowHeaderCols = cols;
}

SS_EXPORT BOOL SSGetFreeze(HWND hWnd, int32_t *cols, int32_t *rows)
{
    CONTROL(0)
    if (cols)
        *cols = sh.frozenCols;
    if (rows)
        *rows = sh.frozenRows;
    return 1;
}

SS_EXPORT BOOL SSSetFreeze(HWND hWnd, int32_t cols, int32_t rows)
{
    CONTROL(0)
    sh.frozenCols = cols;
    sh.frozenRows = rows;
    return 1;
}

SS_EXPORT BOOL SSGetActiveCell(HWND hWnd, int32_t *col, int32_t *row)
{
    CONTROL(0)
    if (col)
        *col = sh.activeCol;
    if (row)
        *row = sh.activeRow;
    return 1;
}

SS_EXPORT BOOL SSSetActiveCell(HWND hWnd, int32_t col, int32_t row)
{
    CONTROL(0)
    sh.activeCol = col;
    sh.activeRow = row;
    return 1;
}

SS_EXPORT int32_t SSGetGridType(HWND hWnd)
{
    CONTROL(0)
    return sh.gridType;
}

SS_EXPORT int32_t SSSetGridType(HWND hWnd, int32_t gridType)
{
    CONTROL(0)
    std::swap(sh.gridType, gridType);
    return gridType;
}

SS_EXPORT COLORREF SSGetGridColor(HWND hWnd)
{
    CONTROL(0)
    return sh.gridColor;
}

SS_EXPORT COLORREF SSSetGridColor(HWND hWnd, COLORREF color)
{
    CONTROL(0)
    std::swap(sh.gridColor, color);
    return color;
}

SS_EXPORT void SSGetOddEvenRowColor(HWND hWnd, COLORREF *oddBack, COLORREF *oddFore, COLORREF *evenBack, COLORREF *evenFore)
{
    CONTROL()
    if (oddBack)
        *oddBack = sh.oddBack;
    if (oddFore)
        *oddFore = sh.oddFore;
    if (evenBack)
        *evenBack = sh.evenBack;
    if (evenFore)
        *evenFore = sh.evenFore;
}

// Sizes: index -1 is the default size, which is always there.
static BOOL GetSize(const std::map<int, int> &sizes, int def, int index, int32_t *size)
{
    auto it = sizes.find(index);
    if (size)
        *size = index == -1 || it == sizes.end() ? def : it->second;
    return index == -1 || index > 0;
}

SS_EXPORT BOOL SSGetColWidthInPixels(HWND hWnd, int32_t col, int32_t *width)
{
    CONTROL(0)
    return GetSize(sh.colWidths, sh.defColWidth, col, width);
}

SS_EXPORT BOOL SSSetColWidthInPixels(HWND hWnd, int32_t col, int32_t width)
{
    CONTROL(0)
    if (col == -1)
        sh.defColWidth = width;
    else
        sh.colWidths[col] = width;
    return 1;
}

SS_EXPORT BOOL SSGetRowHeightInPixels(HWND hWnd, int32_t row, int32_t *height)
{
    CONTROL(0)
    return GetSize(sh.rowHeights, sh.defRowHeight, row, height);
}

SS_EXPORT BOOL SSSetRowHeightInPixels(HWND hWnd, int32_t row, int32_t height)
{
    CONTROL(0)
    if (row == -1)
        sh.defRowHeight = height;
    else
        sh.rowHeights[row] = height;
    return 1;
}

SS_EXPORT BOOL SSIsColHidden(HWND hWnd, int32_t col)
{
    CONTROL(0)
    return sh.hiddenCols.count(col) != 0;
}

SS_EXPORT BOOL SSIsRowHidden(HWND hWnd, int32_t row)
{
    CONTROL(0)
    return sh.hiddenRows.count(row) != 0;
}

static void Flag(std::set<int> &set, int index, bool on)
{
    if (on)
        set.insert(index);
    else
        set.erase(index);
}

SS_EXPORT BOOL SSShowCol(HWND hWnd, int32_t col, BOOL show)
{
    CONTROL(0)
    Flag(sh.hiddenCols, col, !show);
    return 1;
}

SS_EXPORT BOOL SSShowRow(HWND hWnd, int32_t row, BOOL show)
{
    CONTROL(0)
    Flag(sh.hiddenRows, row, !show);
    return 1;
}

SS_EXPORT BOOL SSGetColPageBreak(HWND hWnd, int32_t col)
{
    CONTROL(0)
    return sh.colBreaks.count(col) != 0;
}

SS_EXPORT BOOL SSSetColPageBreak(HWND hWnd, int32_t col, BOOL pageBreak)
{
    CONTROL(0)
    Flag(sh.colBreaks, col, pageBreak != 0);
    return 1;
}

SS_EXPORT BOOL SSGetRowPageBreak(HWND hWnd, int32_t row)
{
    CONTROL(0)
    return sh.rowBreaks.count(row) != 0;
}

SS_EXPORT BOOL SSSetRowPageBreak(HWND hWnd, int32_t row, BOOL pageBreak)
{
    CONTROL(0)
    Flag(sh.rowBreaks, row, pageBreak != 0);
    return 1;
}

// Returns 2 at a span's anchor, 1 inside a span, 0 elsewhere.
SS_EXPORT int16_t SSGetCellSpan(HWND hWnd, int32_t col, int32_t row, int32_t *colAnchor, int32_t *rowAnchor, int32_t *numCols,
                                int32_t *numRows)
{
    CONTROL(0)
    for (const auto &span : sh.spans)
    {
        int r = span.first.first, c = span.first.second, nr = span.second.first, nc = span.second.second;
        if (row >= r && row < r + nr && col >= c && col < c + nc)
        {
            if (colAnchor)
                *colAnchor = c;
            if (rowAnchor)
                *rowAnchor = r;
            if (numCols)
                *numCols = nc;
            if (numRows)
                *numRows = nr;
            return (row == r && col == c) ? 2 : 1;
        }
    }
    return 0;
}

SS_EXPORT int16_t SSAddCellSpan(HWND hWnd, int32_t col, int32_t row, int32_t numCols, int32_t numRows)
{
    CONTROL(0)
    if (col < 1 || row < 1 || numCols < 1 || numRows < 1)
        return 0;
    sh.spans[RowCol(row, col)] = RowCol(numRows, numCols);
    return 1;
}

// The handle points to a pointer to the blocks, as a Windows memory handle does; the control owns it.
SS_EXPORT void *SSGetMultiSelBlocks(HWND hWnd, int16_t *count)
{
    CONTROL(nullptr)
    if (count)
        *count = (int16_t)sh.selBlocks.size();
    delete[] sh.selBuffer;
    sh.selBuffer = nullptr;
    if (sh.selBlocks.empty())
        return nullptr;
    sh.selBuffer = new SS_SELBLOCK[sh.selBlocks.size() + 1];
    std::copy(sh.selBlocks.begin(), sh.selBlocks.end(), sh.selBuffer + 1);
    // the first slot holds the pointer to the blocks that follow it
    *(SS_SELBLOCK **)sh.selBuffer = sh.selBuffer + 1;
    return sh.selBuffer;
}

SS_EXPORT BOOL SSAddMultiSelBlocks(HWND hWnd, const SS_SELBLOCK *block)
{
    CONTROL(0)
    if (block == nullptr)
        return 0;
    sh.selBlocks.push_back(*block);
    return 1;
}

// The next row after row that holds data, a formula, a note, a style, a span or a cell type,
// or row-level settings; -1 at the end.
SS_EXPORT int32_t SSGetNextNonEmptyRow(HWND hWnd, int32_t row)
{
    CONTROL(-1)
    int next = -1;
    auto consider = [&](int r) {
        if (r > row && r >= 1 && (next == -1 || r < next))
            next = r;
    };
    for (auto it = sh.cells.upper_bound(RowCol(std::max(row, 0), INT32_MAX)); it != sh.cells.end(); ++it)
        if (it->first.second >= 1 && CellHolds(sh, it->first))
        {
            consider(it->first.first);
            break;
        }
    for (auto it = sh.styles.upper_bound(RowCol(std::max(row, 0), INT32_MAX)); it != sh.styles.end(); ++it)
        if (it->first.second != 0 && it->second.IsSet())
        {
            consider(it->first.first);
            break;
        }
    for (const auto &span : sh.spans)
        consider(span.first.first);
    for (const std::set<int> *flags : {&sh.hiddenRows, &sh.rowBreaks})
        for (int r : *flags)
            consider(r);
    for (const auto &height : sh.rowHeights)
        consider(height.first);
    return next;
}

// The next column after col in row whose cell holds data, a formula, a note, a style, a span or a type; -1 at the end.
SS_EXPORT int32_t SSGetNextNonEmptyColumnInRow(HWND hWnd, int32_t row, int32_t col)
{
    CONTROL(-1)
    int next = -1;
    for (auto it = sh.cells.upper_bound(RowCol(row, std::max(col, 0))); it != sh.cells.end() && it->first.first == row; ++it)
        if (CellHolds(sh, it->first))
        {
            next = it->first.second;
            break;
        }
    for (auto it = sh.styles.upper_bound(RowCol(row, std::max(col, 0))); it != sh.styles.end() && it->first.first == row; ++it)
        if (it->second.IsSet())
        {
            if (next == -1 || it->first.second < next)
                next = it->first.second;
            break;
        }
    for (const auto &span : sh.spans)
        if (span.first.first == row && span.first.second > col && (next == -1 || span.first.second < next))
            next = span.first.second;
    return next;
}

// ---- cells ----

static const Cell *CellAt(Sheet &sh, int col, int row)
{
    auto it = sh.cells.find(RowCol(row, col));
    return it == sh.cells.end() ? nullptr : &it->second;
}

SS_EXPORT int32_t SSGetValueLen(HWND hWnd, int32_t col, int32_t row)
{
    CONTROL(0)
    const Cell *c = CellAt(sh, col, row);
    return c ? (int32_t)c->value.size() : 0;
}

SS_EXPORT int32_t SSGetValue(HWND hWnd, int32_t col, int32_t row, char *value)
{
    CONTROL(0)
    const Cell *c = CellAt(sh, col, row);
    return CopyOut(c ? c->value : std::string(), value, -1);
}

SS_EXPORT int32_t SSGetData(HWND hWnd, int32_t col, int32_t row, char *data)
{
    return SSGetValue(hWnd, col, row, data);
}

SS_EXPORT BOOL SSSetValue(HWND hWnd, int32_t col, int32_t row, const char *value)
{
    CONTROL(0)
    sh.cells[RowCol(row, col)].value = In(value);
    return 1;
}

// The formula as set, with the control's PMTXL( given back as Excel's PMT(.
static std::string ExcelFormula(const Cell *c)
{
    if (c == nullptr)
        return std::string();
    std::string f = c->formula;
    for (size_t i = 0; i + 6 <= f.size(); i++)
        if (strncasecmp(f.c_str() + i, "PMTXL(", 6) == 0 && (i == 0 || !(isalnum((unsigned char)f[i - 1]) || f[i - 1] == '_' || f[i - 1] == '.')))
            f.erase(i + 3, 2);
    return f;
}

SS_EXPORT int32_t SSGetExcelFormulaLen(HWND hWnd, int32_t col, int32_t row)
{
    CONTROL(0)
    return (int32_t)ExcelFormula(CellAt(sh, col, row)).size();
}

SS_EXPORT int32_t SSGetExcelFormula(HWND hWnd, int32_t col, int32_t row, char *formula)
{
    CONTROL(0)
    return CopyOut(ExcelFormula(CellAt(sh, col, row)), formula, -1);
}

SS_EXPORT BOOL SSSetFormula(HWND hWnd, int32_t col, int32_t row, const char *formula, BOOL buildDependencies)
{
    CONTROL(0)
    (void)buildDependencies;
    sh.cells[RowCol(row, col)].formula = In(formula);
    return 1;
}

SS_EXPORT BOOL SSSetCellNote(HWND hWnd, int32_t col, int32_t row, const char *note)
{
    CONTROL(0)
    sh.cells[RowCol(row, col)].note = In(note);
    return 1;
}

SS_EXPORT void SSSetTextTip(HWND hWnd, int32_t status, int32_t delay, void *logFont, COLORREF back, COLORREF fore)
{
    CONTROL()
    (void)logFont;
    ctl->textTipStatus = status;
    ctl->textTipDelay = delay;
    ctl->textTipBack = back;
    ctl->textTipFore = fore;
}

// ---- styles (direct: only what was set at exactly that level) ----

SS_EXPORT BOOL SSGetDirectColor(HWND hWnd, int32_t col, int32_t row, COLORREF *back, COLORREF *fore)
{
    CONTROL(0)
    const Style *s = Direct(sh, col, row);
    bool set = s && (s->hasBack || s->hasFore);
    if (back)
        *back = set && s->hasBack ? s->back : COLOR_NONE;
    if (fore)
        *fore = set && s->hasFore ? s->fore : COLOR_NONE;
    return set;
}

// COLOR_NONE leaves that colour as it is.
SS_EXPORT BOOL SSSetColorRange(HWND hWnd, int32_t col, int32_t row, int32_t col2, int32_t row2, COLORREF back, COLORREF fore)
{
    CONTROL(0)
    for (const RowCol &k : Targets(col, row, col2, row2))
    {
        Style &s = sh.styles[k];
        if (back != COLOR_NONE)
        {
            s.hasBack = true;
            s.back = back;
        }
        if (fore != COLOR_NONE)
        {
            s.hasFore = true;
            s.fore = fore;
        }
    }
    return 1;
}

SS_EXPORT void *SSGetDirectFont(HWND hWnd, int32_t col, int32_t row)
{
    CONTROL(nullptr)
    const Style *s = Direct(sh, col, row);
    return s ? s->font : nullptr;
}

SS_EXPORT BOOL SSSetLogFontRange(HWND hWnd, int32_t col, int32_t row, int32_t col2, int32_t row2, const LOGFONTA *logFont)
{
    CONTROL(0)
    if (logFont == nullptr)
        return 0;
    void *font = InternFont(logFont);
    for (const RowCol &k : Targets(col, row, col2, row2))
        sh.styles[k].font = font;
    return 1;
}

SS_EXPORT BOOL SSSetLogFont(HWND hWnd, int32_t col, int32_t row, const LOGFONTA *logFont)
{
    return SSSetLogFontRange(hWnd, col, row, col, row, logFont);
}

// gdi32's GetObject for the font handles this control hands out: copies their LOGFONTA.
SS_EXPORT int32_t GetObject(void *handle, int32_t size, void *buffer)
{
    std::lock_guard<std::recursive_mutex> guard(lock);
    const LOGFONTA *lf = FontOf(handle);
    if (lf == nullptr)
        return 0;
    if (buffer == nullptr)
        return (int32_t)sizeof(LOGFONTA);
    size_t n = std::min((size_t)std::max(size, 0), sizeof(LOGFONTA));
    memcpy(buffer, lf, n);
    return (int32_t)n;
}

// Side order in Style::border: left, top, right, bottom.
static const int SideBits[4] = {BORDER_LEFT, BORDER_TOP, BORDER_RIGHT, BORDER_BOTTOM};

SS_EXPORT BOOL SSGetDirectBorder(HWND hWnd, int32_t col, int32_t row, uint16_t *type, uint16_t *style, COLORREF *color)
{
    CONTROL(0)
    const Style *s = Direct(sh, col, row);
    uint16_t bits = 0;
    int first = -1;
    bool same = true;
    for (int i = 0; s && i < 4; i++)
        if (s->border[i].style != 0)
        {
            bits |= SideBits[i];
            if (first == -1)
                first = i;
            else if (s->border[i].style != s->border[first].style || s->border[i].color != s->border[first].color)
                same = false;
        }
    if (first == -1)
        return 0;
    if (type)
        *type = (bits == 15 && same) ? BORDER_OUTLINE : bits;
    if (style)
        *style = s->border[first].style;
    if (color)
        *color = s->border[first].color;
    return 1;
}

SS_EXPORT BOOL SSGetDirectBorderEx(HWND hWnd, int32_t col, int32_t row, uint16_t *leftStyle, COLORREF *leftColor, uint16_t *topStyle,
                                   COLORREF *topColor, uint16_t *rightStyle, COLORREF *rightColor, uint16_t *bottomStyle,
                                   COLORREF *bottomColor)
{
    CONTROL(0)
    const Style *s = Direct(sh, col, row);
    uint16_t *styles[4] = {leftStyle, topStyle, rightStyle, bottomStyle};
    COLORREF *colors[4] = {leftColor, topColor, rightColor, bottomColor};
    bool any = false;
    for (int i = 0; i < 4; i++)
    {
        BorderSide side = s ? s->border[i] : BorderSide();
        if (side.style == 0)
            side.color = COLOR_NONE;
        any |= side.style != 0;
        if (styles[i])
            *styles[i] = side.style;
        if (colors[i])
            *colors[i] = side.color;
    }
    return any;
}

// type: the sides (left 1, right 2, top 4, bottom 8) of every addressed cell, or 16: the outline of the range.
SS_EXPORT BOOL SSSetBorderRange(HWND hWnd, int32_t col, int32_t row, int32_t col2, int32_t row2, uint16_t type, uint16_t style,
                                COLORREF color)
{
    CONTROL(0)
    std::vector<RowCol> keys = Targets(col, row, col2, row2);
    int r1 = keys.front().first, c1 = keys.front().second, r2 = keys.back().first, c2 = keys.back().second;
    for (const RowCol &k : keys)
    {
        Style &s = sh.styles[k];
        for (int i = 0; i < 4; i++)
        {
            bool on = (type & SideBits[i]) != 0;
            if (type & BORDER_OUTLINE)
                on |= (i == 0 && k.second == c1) || (i == 1 && k.first == r1) || (i == 2 && k.second == c2) || (i == 3 && k.first == r2);
            if (on)
            {
                s.border[i].style = style;
                s.border[i].color = style == 0 ? COLOR_NONE : color;
            }
        }
    }
    return 1;
}

SS_EXPORT int32_t SSGetDirectLock(HWND hWnd, int32_t col, int32_t row)
{
    CONTROL(0)
    const Style *s = Direct(sh, col, row);
    return s ? s->lock : 0;
}

SS_EXPORT BOOL SSSetLockRange(HWND hWnd, int32_t col, int32_t row, int32_t col2, int32_t row2, BOOL locked)
{
    CONTROL(0)
    for (const RowCol &k : Targets(col, row, col2, row2))
        sh.styles[k].lock = locked ? 1 : 2;
    return 1;
}

// ---- cell types: SS_CELLTYPE holds the 71-byte packed record that SSGetDirectCellType gives back ----

SS_EXPORT BOOL SSGetDirectCellType(HWND hWnd, int32_t col, int32_t row, void *cellType)
{
    CONTROL(0)
    const Style *s = Direct(sh, col, row);
    if (s == nullptr || !s->hasType)
        return 0;
    if (cellType)
        memcpy(cellType, s->type, CELLTYPE_SIZE);
    return 1;
}

SS_EXPORT BOOL SSSetCellTypeRange(HWND hWnd, int32_t col, int32_t row, int32_t col2, int32_t row2, const void *cellType)
{
    CONTROL(0)
    if (cellType == nullptr || ((const uint8_t *)cellType)[0] == 0)
        return 0;
    for (const RowCol &k : Targets(col, row, col2, row2))
    {
        Style &s = sh.styles[k];
        s.hasType = true;
        memcpy(s.type, cellType, CELLTYPE_SIZE);
    }
    return 1;
}

SS_EXPORT BOOL SSSetCellType(HWND hWnd, int32_t col, int32_t row, const void *cellType)
{
    return SSSetCellTypeRange(hWnd, col, row, col, row, cellType);
}

enum
{
    TYPE_DATE = 1, TYPE_EDIT = 2, TYPE_STATICTEXT = 6, TYPE_TIME = 7,
    TYPE_CURRENCY = 14, TYPE_NUMBER = 15, TYPE_PERCENT = 16, TYPE_SCIENTIFIC = 17
};

SS_EXPORT void *SSSetTypeEdit(HWND hWnd, void *ct, int32_t style, int32_t len, int16_t charSet, int16_t charCase)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_EDIT, style);
    Put<int16_t>(p, charSet);
    Put<int16_t>(p, (int16_t)std::min(len, 32767));
    Put<int16_t>(p, charCase);
    return ct;
}

SS_EXPORT void *SSSetTypeStaticText(HWND hWnd, void *ct, int32_t style)
{
    if (ct == nullptr)
        return nullptr;
    BeginType(ct, TYPE_STATICTEXT, style);
    return ct;
}

SS_EXPORT void *SSSetTypeDate(HWND hWnd, void *ct, int32_t style, const SS_DATEFORMAT *format, const SS_DATE *min, const SS_DATE *max)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_DATE, style);
    SS_DATEFORMAT f = format ? *format : SS_DATEFORMAT();
    Put<int32_t>(p, format != nullptr);
    Put<int32_t>(p, min != nullptr && max != nullptr);
    Put<int32_t>(p, f.bCentury);
    Put<uint8_t>(p, f.cSeparator);
    Put<int32_t>(p, f.nFormat);
    Put<int32_t>(p, f.bSpin);
    SS_DATE lo = min ? *min : SS_DATE(), hi = max ? *max : SS_DATE();
    for (int32_t v : {lo.nDay, lo.nMonth, lo.nYear, hi.nDay, hi.nMonth, hi.nYear})
        Put<int32_t>(p, v);
    return ct;
}

SS_EXPORT void *SSSetTypeTime(HWND hWnd, void *ct, int32_t style, const SS_TIMEFORMAT *format, const SS_TIME *min, const SS_TIME *max)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_TIME, style);
    SS_TIMEFORMAT f = format ? *format : SS_TIMEFORMAT();
    Put<int32_t>(p, format != nullptr);
    Put<int32_t>(p, min != nullptr && max != nullptr);
    Put<int32_t>(p, f.b24Hour);
    Put<int32_t>(p, f.bSeconds);
    Put<uint8_t>(p, f.cSeparator);
    Put<int32_t>(p, f.bSpin);
    SS_TIME lo = min ? *min : SS_TIME(), hi = max ? *max : SS_TIME();
    for (int32_t v : {lo.nHour, lo.nMinute, lo.nSecond, hi.nHour, hi.nMinute, hi.nSecond})
        Put<int32_t>(p, v);
    return ct;
}

SS_EXPORT void *SSSetTypeNumberEx(HWND hWnd, void *ct, int32_t style, uint8_t decimals, double min, double max, BOOL showSeparator,
                                  const char *decimalChar, const char *separator, uint8_t leadingZero, uint8_t negStyle, BOOL spin,
                                  BOOL spinWrap, double spinInc)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_NUMBER, style);
    Put<double>(p, min);
    Put<double>(p, max);
    PutString(p, decimalChar, 4);
    PutString(p, separator, 4);
    Put<uint8_t>(p, leadingZero);
    Put<int16_t>(p, decimals);
    Put<uint8_t>(p, negStyle);
    Put<uint8_t>(p, showSeparator != 0);
    Put<uint8_t>(p, spin != 0);
    Put<uint8_t>(p, spinWrap != 0);
    Put<double>(p, spinInc);
    return ct;
}

SS_EXPORT void *SSSetTypeCurrencyEx(HWND hWnd, void *ct, int32_t style, uint8_t decimals, double min, double max, BOOL showSeparator,
                                    BOOL showSymbol, const char *decimalChar, const char *separator, const char *symbol,
                                    uint8_t leadingZero, uint8_t negStyle, uint8_t posStyle, BOOL spin, BOOL spinWrap, double spinInc)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_CURRENCY, style);
    Put<double>(p, min);
    Put<double>(p, max);
    PutString(p, decimalChar, 4);
    PutString(p, separator, 4);
    PutString(p, symbol, 6);
    Put<uint8_t>(p, leadingZero);
    Put<int16_t>(p, decimals);
    Put<uint8_t>(p, negStyle);
    Put<uint8_t>(p, posStyle);
    Put<uint8_t>(p, showSeparator != 0);
    Put<uint8_t>(p, showSymbol != 0);
    Put<uint8_t>(p, spin != 0);
    Put<uint8_t>(p, spinWrap != 0);
    Put<double>(p, spinInc);
    return ct;
}

SS_EXPORT void *SSSetTypePercentEx(HWND hWnd, void *ct, int32_t style, uint8_t decimals, double min, double max, const char *decimalChar,
                                   uint8_t leadingZero, uint8_t negStyle, BOOL spin, BOOL spinWrap, double spinInc)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_PERCENT, style);
    Put<double>(p, min);
    Put<double>(p, max);
    PutString(p, decimalChar, 4);
    Put<int16_t>(p, decimals);
    Put<uint8_t>(p, leadingZero);
    Put<uint8_t>(p, negStyle);
    Put<uint8_t>(p, spin != 0);
    Put<uint8_t>(p, spinWrap != 0);
    Put<double>(p, spinInc);
    return ct;
}

SS_EXPORT void *SSSetTypeScientific(HWND hWnd, void *ct, int32_t style, uint8_t decimals, double min, double max, const char *decimalChar)
{
    if (ct == nullptr)
        return nullptr;
    uint8_t *p = BeginType(ct, TYPE_SCIENTIFIC, style);
    Put<double>(p, min);
    Put<double>(p, max);
    PutString(p, decimalChar, 4);
    Put<int16_t>(p, decimals);
    return ct;
}

// The control's default date and time formats: MM/DD/YY with a 4-digit century, 12-hour h:mm.
SS_EXPORT BOOL DateGetFormat(HWND hWnd, SS_DATEFORMAT *format)
{
    if (format == nullptr)
        return 0;
    format->bCentury = 1;
    format->cSeparator = '/';
    format->nFormat = 102; // IDF_MMDDYY
    format->bSpin = 0;
    return 1;
}

SS_EXPORT BOOL TimeGetFormat(HWND hWnd, SS_TIMEFORMAT *format)
{
    if (format == nullptr)
        return 0;
    format->b24Hour = 0;
    format->bSeconds = 0;
    format->cSeparator = ':';
    format->bSpin = 0;
    return 1;
}

// ---- print ----

SS_EXPORT BOOL SSGetPrintOptionsEx(HWND hWnd, SS_PAGEFORMAT *pageFormat, void **printFunc, int32_t *appData)
{
    CONTROL(0)
    if (pageFormat)
        *pageFormat = sh.pageFormat;
    if (printFunc && sh.printFunc)
        *printFunc = sh.printFunc;
    if (appData)
        *appData = sh.appData;
    return 1;
}

SS_EXPORT BOOL SSSetPrintOptionsEx(HWND hWnd, const SS_PAGEFORMAT *pageFormat, void *printFunc, int32_t appData)
{
    CONTROL(0)
    if (pageFormat)
        sh.pageFormat = *pageFormat;
    sh.printFunc = printFunc;
    sh.appData = appData;
    return 1;
}
